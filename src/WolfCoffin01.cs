/*
 * Two coffins that slide apart when the other one is tapped. A tap on wolfCoffin1 moves
 * wolfCoffin2 right, and a tap on wolfCoffin2 moves wolfCoffin1 left, each up to three steps of
 * convertWidth(0.15) from where it started. On wolfCoffin1's third step, the "S1Key" object
 * appears one second later.
 */
using UnityEngine;
using System.Collections;

public class WolfCoffin01 : MonoBehaviour {
	private SceneController sceneController;
	private SpriteResolver spriteResolver;
	private GameObject key01;
	private GameObject wolfCoffin01,wolfCoffin02;
	/// <summary>
	/// Start x of each coffin, so each step is measured from the start and not from where the last
	/// tween left it.
	/// </summary>
	private float pos1,pos2;
	private int move1Vr=0,move2Vr=0;

	// Use this for initialization
	void Start () {
		sceneController = Camera.main.GetComponent<SceneController>();
		spriteResolver = sceneController.getSpriteResolver();
		key01 = sceneController.getGameObject("S1Key");
		wolfCoffin01 = sceneController.getGameObject("wolfCoffin1");
		wolfCoffin02 = sceneController.getGameObject("wolfCoffin2");
		pos1 = wolfCoffin01.transform.position.x;
		pos2 = wolfCoffin02.transform.position.x;
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetMouseButtonDown(0)) {
			GameObject obj = getTouchObject((Vector2)Input.mousePosition); 
			if (obj != null) {
				if (obj == wolfCoffin01) {
					moveCoffin(wolfCoffin02);
				}
				if (obj == wolfCoffin02) {
					moveCoffin(wolfCoffin01);
				}
			}
		}
	}

	private void moveCoffin (GameObject obj) {
		float posx=0;
		bool moveAllwVr=false;
		// Each coffin counts its own steps and stops at 3.
		if (obj == wolfCoffin01 && move1Vr < 3) {
			move1Vr++;
			// The offset grows with the count, so step 2 sets x to pos1 minus 2 ×
			// convertWidth(0.15).
			posx = pos1 - (move1Vr*spriteResolver.convertWidth(0.15f));
			moveAllwVr=true;
			// The key coroutine starts only on wolfCoffin1's third step, so it runs once.
			if (move1Vr == 3) {
				StartCoroutine(showKey());
			}
			GameController.controller.playSound("Move");
		}

		if (obj == wolfCoffin02 && move2Vr < 3){
			move2Vr++;
			posx = pos2 + (move2Vr*spriteResolver.convertWidth(0.15f));
			moveAllwVr=true;
			GameController.controller.playSound("Move");
		}

		// No tween starts for a coffin that has already moved three times.
		if (moveAllwVr) {
						iTween.MoveTo (obj, iTween.Hash ("x", posx, 
			                                "easeType", "linear",
			                                "", "pingPong", "time",1f
			                                ));

				}

	}

	private IEnumerator showKey () {		
		yield return new WaitForSeconds(1f);
		key01.SetActive(true);
	}

	private bool checkTouch (Vector2 pos,GameObject obj) {
		Vector3 pos3 = Camera.main.ScreenToWorldPoint(pos);
		Vector2 pos2 = new Vector2 (pos3.x,
		                            pos3.y);
		
		RaycastHit2D hit = Physics2D.Raycast(pos,Vector2.zero);
		if (hit && (hit.transform.gameObject==obj)) {
			return true;
		} else {
			return false;		
		}
	}

	/// <summary>
	/// Converts the screen point to world space and casts a zero-length ray there. It returns the
	/// object whose collider is under the point, or null.
	/// </summary>
	private GameObject getTouchObject (Vector2 pos) {
		Vector3 pos3 = Camera.main.ScreenToWorldPoint(pos);
		Vector2 pos2 = new Vector2 (pos3.x,
		                            pos3.y);
		
		RaycastHit2D hit = Physics2D.Raycast(pos2,Vector2.zero);
		if (hit) {
			return hit.transform.gameObject;
		} else {
			return null;		
		}
	}

}
