/*
 * Lets the player slide the grill door vertically and decides what happens when it comes back
 * down. Raising it above convertHeight(1.2) shows the plank area and arms checkenbl. Update then
 * waits for the door to drop under 1.15. With both planks fitted it pins the door open and shows
 * the small clock area; with one plank it plays the plank breaking. The plank area calls SetPlank
 * to fit planks one at a time. Releasing the door starts a slow tween back to the bottom.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
public class GrillDoorScript : MonoBehaviour
{
	SceneController sceneController;
	SpriteResolver spriteResolver;
	GameObject grillPlankArea;
	GameObject smallClckArea;
	GameObject smlClockArea;
	GameObject wdnPlankInScene;
	GameObject wdnPlankInScene1;
	GameObject breakingStick1;
	GameObject brokenStick;
	/// <summary>
	/// Handed to the scene controller in Start. Several first names share one second name, for
	/// example WoodenPlank1Inv and WoodenPlank2Inv both pair with WoodenPlankInv.
	/// </summary>
	string[,] diffTextureArr = new string[,] {
		{ "WoodenPlankZoomed1", "WoodenPlankZoomed" },
		{ "WoodenPlankZoomed2", "WoodenPlankZoomed" },
		{ "HoldingStick1", "HoldingStick" },
		{ "S17Sculpture6", "S17Sculpture1" },
		{ "S17Sculpture7", "S17Sculpture2" },
		{ "S17Sculpture8", "S17Sculpture3" },
		{ "S17Sculpture9", "S17Sculpture4" },
		{ "S17Sculpture10", "S17Sculpture5" },
		{ "WoodenPlank1Inv", "WoodenPlankInv" },
		{ "WoodenPlank2Inv", "WoodenPlankInv" }
	};
	private Vector2 initPos;
	private Vector2 finalPos;
	private Vector2 startPos;
	bool plank1Set;
	bool plank2Set;
	bool grillcomplt;
	bool checkenbl;
	bool dragenabl = true;
	// Start is called before the first frame update
	void Start()
	{
		sceneController = Camera.main.GetComponent<SceneController>();
		grillPlankArea = sceneController.getGameObject("GrillPlankArea");
		smallClckArea = sceneController.getGameObject("smallClockArea");
		spriteResolver = sceneController.getSpriteResolver();
		smlClockArea = sceneController.getGameObject("smallClockArea");
		wdnPlankInScene = sceneController.getGameObject("HoldingStick");
		wdnPlankInScene1 = sceneController.getGameObject("HoldingStick1");
		breakingStick1 = sceneController.getGameObject("BreakingStick1");
		brokenStick = sceneController.getGameObject("BrokenStick");
		wdnPlankInScene.SetActive(false);
		wdnPlankInScene1.SetActive(false);
		breakingStick1.SetActive(false);
		brokenStick.SetActive(false);
		sceneController.setSceneDiffSprites(diffTextureArr);
	}

	// Update is called once per frame
	void Update()
	{
		// checkenbl is set only by a drag that leaves the door above 1.2 and is cleared by any
		// drag ending below that. This branch therefore fires once, as a raised door falls past
		// 1.15.
		if(checkenbl)
		{
			if (gameObject.transform.position.y < spriteResolver.convertHeight(1.15f))
			{
				checkenbl = false;
				grillPlankArea.SetActive(false);
				// With no plank fitted, the plank area is hidden and nothing else happens.
				if(plank1Set && plank2Set)
				{
					doorcomplete();
				}
				else if(plank1Set)
				{
					// One plank cannot hold the door, so it breaks and slot one is cleared. The
					// next plank fitted goes into slot one again.
					StartCoroutine(showPlankBreak());
				}
			}
		}
		
	}
	private void OnMouseDown()
	{
		if (!sceneController.isPopupSet())
		{
			initPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
			startPos = initPos;
		}

	}

	private void OnMouseDrag()
	{
		if (dragenabl && !sceneController.isPopupSet())
		{
			finalPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
			Vector2 rtpos = finalPos - initPos;
			// Moves by the pointer's vertical world-space change, clamped to 0.3..1.6 in converted
			// height, with x kept and z fixed at 1.
			rtpos.y = Mathf.Clamp((gameObject.transform.position.y + rtpos.y), spriteResolver.convertHeight(0.3f), spriteResolver.convertHeight(1.6f));
			Vector3 tpos2 = new Vector3(gameObject.transform.position.x, rtpos.y, 1);
			gameObject.transform.position = tpos2;
			initPos = finalPos;
			if (gameObject.transform.position.y > spriteResolver.convertHeight(1.2f))
			{
				grillPlankArea.SetActive(true);
				checkenbl = true;
			}
			else
			{
				grillPlankArea.SetActive(false);
				checkenbl = false;
			}
		}

	}

	private void OnMouseUp()
	{
		if (dragenabl && !sceneController.isPopupSet())
		{
			// Waits 2 seconds, then lowers the door to 0.3 over 6 seconds. This descent carries an
			// armed door below the 1.15 check in Update.
			iTween.MoveTo(gameObject, iTween.Hash("y", spriteResolver.convertHeight(0.3f), "easeType", "easeOutCubic", "delay", 2.0f, "time", 6.0f));
		}

	}

	IEnumerator showPlankBreak()
	{
		GameController.controller.playSound("BreakingWooden");
		wdnPlankInScene.SetActive(false);
		breakingStick1.SetActive(true);
		yield return new WaitForSeconds(0.8f);
		breakingStick1.SetActive(false);
		brokenStick.SetActive(true);
		plank1Set = false;
	}
	public bool SetPlank()
	{
		// Fills slot one first, then slot two, and returns false only when both are full.
		// GrillPlankArea keeps the plank item in its inventory in that case.
		if(!plank1Set || !plank2Set)
		{
			if (plank1Set)
			{
				plank2Set = true;
				wdnPlankInScene1.SetActive(true);

			}
			else
			{
				plank1Set = true;
				wdnPlankInScene.SetActive(true);

			}
			return true;
		}
		else
		{
			return false;
		}
	}
	public void doorcomplete()
	{
		// Halts the return tween so the door stays at 1.145, just under the 1.15 trigger. Turning
		// off dragenabl afterwards ignores any further drag or release.
		gameObject.GetComponent<iTween>().enabled = false;
		gameObject.transform.position = new Vector2(gameObject.transform.position.x, spriteResolver.convertHeight(1.145f));
		smallClckArea.SetActive(true);
		dragenabl = false;
		grillcomplt = true;
	}
}
