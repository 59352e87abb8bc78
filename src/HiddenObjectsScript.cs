/*
 * Runs a search for twelve hidden items. A click found by a 2D raycast hides the item and its text
 * label, then flies its zoomed copy to a fixed point, scales it up, fades it out and counts it.
 * After the twelfth fade, the door symbol is shown and added to the inventory. A click that hits
 * no collider plays a glass-break flash instead, and clicks are ignored while the flash runs or
 * once the game is complete.
 */
using UnityEngine;

public class HiddenObjectsScript : MonoBehaviour {

	private SceneController sceneController;
	private SpriteResolver spriteResolver;
	private InventoryScript invScript;
	private GameObject doorSymbolZoomed;
	private GameObject doorSymbolInv;
	private GameObject glassbreak;
	private GameObject glassbreak1;
	private GameObject glassbreakBg;
	private int hiddenVr;
	private bool gamecmplt;
	private bool breakSet;
	
	/// <summary>
	/// The three name arrays are parallel: index i of each names the label, the small item and its
	/// zoomed copy. Their order must match, and each needs twelve entries for the loop in Start.
	/// </summary>
	private string[] textStng = new string[]{"TextBird", "TextMagnet", "TextBowAndArrow", "TextLizard", "TextFrog", "textkey", "TextBell", "TextChain", "TextTusk", "Textknife", "TextSnake", "TextSkull"};
	private string[] smlObjStng = new string[]{"bird", "magnet", "BowAndArrow", "Lizard", "Frog", "key", "Bell", "Chain", "Tusk", "knife", "Snake", "Skull"};
	private string[] bigObjtStng = new string[]{"birdZoomed", "magnetZoomed", "BowAndArrowZoomed", "LizardZoomed", "FrogZoomed", "KeyZoomed", "BellZoomed", "ChainZoomed", "TuskZoomed", "knifeZoomed", "SnakeZoomed", "SkullZoomed"};

	private GameObject[] textArr = new GameObject[12];
	private GameObject[] smlObjArr = new GameObject[12];
	private GameObject[] bigObjArr = new GameObject[12];
	
	// Use this for initialization
	void Start () {

		sceneController = Camera.main.GetComponent<SceneController>();
		spriteResolver = sceneController.getSpriteResolver();
		invScript = sceneController.getInventoryScript();
		doorSymbolZoomed = sceneController.getGameObject("DoorSymbolZoomed");
		doorSymbolZoomed.SetActive(false);
		doorSymbolInv = sceneController.getGameObject("DoorSymbolInv");
		invScript.addInvObject(doorSymbolInv);
		glassbreak = sceneController.getGameObject("GlassbreakPanel");
		glassbreakBg = sceneController.getGameObject("GlassbreakBg");
		glassbreak1 = sceneController.getGameObject("Glassbreak");

		glassbreakBg.transform.localScale = new Vector3(spriteResolver.convertWidth(glassbreakBg.transform.localScale.x), spriteResolver.convertHeight(glassbreakBg.transform.localScale.y), 0);
		// Alpha is set to 0 at once, so the first fade-in starts from fully transparent.
		iTween.FadeUpdate(glassbreak, iTween.Hash("alpha", 0f, "time", 0f));
		glassbreak.SetActive(false);

		for(int a=0;a<textArr.Length;a++)
		{
			textArr[a] = sceneController.getGameObject(textStng[a]);	
			smlObjArr[a] = sceneController.getGameObject(smlObjStng[a]);	
			bigObjArr[a] = sceneController.getGameObject(bigObjtStng[a]);	
			// Each zoomed copy starts at its small item's position, so it appears to grow out of
			// that item when shown.
			bigObjArr[a].transform.position = smlObjArr[a].transform.position;
			bigObjArr[a].SetActive(false);
		}

		GameController.controller.resetAdDisable(true);
		GameController.controller.showAds(false);
	}

	void Update()
	{
		if(!gamecmplt && !breakSet)
		{
			if(Input.GetMouseButtonDown(0))
			{
				if(!sceneController.isPopupSet())
				{
					GameObject obj = getTouchObject(Input.mousePosition);
					print("obj: " + obj + " : " + System.Array.IndexOf(smlObjArr, obj));
					// A hit on a collider that is not one of the twelve items does nothing.
					if(obj != null && System.Array.IndexOf(smlObjArr, obj) > -1)
					{
						RemoveHiddenObj(obj);
					}
					// Only a click on empty space, with no collider under it, breaks the glass.
					if(obj == null)
					{
						showGlassBreak(Input.mousePosition);
					}
				}
			}
		}
	}

	private void showGlassBreak(Vector2 pos)
	{
		GameController.controller.playSound("GlassBreak");
		print("showGlassBreak");
		// breakSet blocks Update until glass1complete clears it about two seconds later: one
		// second to fade in and one to fade out.
		breakSet = true;
		glassbreak.SetActive(true);
		Vector3 wp = Camera.main.ScreenToWorldPoint(pos);
		Vector2 touchPos = new Vector2(wp.x, wp.y);
		glassbreak1.transform.position = touchPos;

		iTween.FadeTo(glassbreak, iTween.Hash("alpha", 1f, "time", 1f, "easetype", "linear", "oncomplete", "glasscomplete", "oncompletetarget", gameObject));
	}

	public void glasscomplete()
	{
		iTween.FadeTo(glassbreak, iTween.Hash("alpha", 0f, "time", 1f, "easetype", "linear", "oncomplete", "glass1complete", "oncompletetarget", gameObject));
	}

	public void glass1complete()
	{
		glassbreak.SetActive(false);
		breakSet = false;
	}

	/// <summary>
	/// Expects an entry of smlObjArr; its index picks the matching label and zoomed copy.
	/// </summary>
	public void RemoveHiddenObj(GameObject obj)
	{
		GameController.controller.playSound("Click");
		int a = System.Array.IndexOf(smlObjArr, obj);
		obj.SetActive(false);
		textArr[a].SetActive(false);
		bigObjArr[a].SetActive(true);
		showHidden(bigObjArr[a]);
	}

	private void showHidden(GameObject obj)
	{
		Vector2 pos = new Vector2(spriteResolver.convertWidth(0.2f), spriteResolver.convertHeight(0.5f));
		iTween.MoveTo(obj, iTween.Hash("x", pos.x, "y", pos.y, "easeType", "easeOutCubic", "speed", 1f));
		// Only the ScaleTo carries the callback. Both tweens run at speed 1, and obj is passed
		// along so ObjMovecomplete fades the right copy.
		iTween.ScaleTo(obj, iTween.Hash("x", 1, "y", 1, "easeType", "easeOutCubic", "speed", 1f, "oncomplete", "ObjMovecomplete", "oncompletetarget", gameObject, "oncompleteparams", obj));
	}

	public void ObjMovecomplete(GameObject obj)
	{
		// The fade starts 0.2 s after arrival and lasts 1 s before ObjFadecomplete counts the
		// item.
		iTween.FadeTo(obj, iTween.Hash("alpha", 0f, "time", 1f, "delay", 0.2f, "easetype", "linear", "oncomplete", "ObjFadecomplete", "oncompletetarget", gameObject, "oncompleteparams", obj));
	}

	public void ObjFadecomplete(GameObject obj)
	{
		hiddenVr ++;
		obj.SetActive(false);
		print(hiddenVr);
		// Twelve is the number of items, so this is reached only after every zoomed copy has
		// faded.
		if(hiddenVr== 12)
		{
			gamecmplt = true;
			doorSymbolZoomed.SetActive(true);
			invScript.AddToInventory(doorSymbolInv, doorSymbolZoomed);
		}
	}

	private GameObject getTouchObject(Vector2 pos)
	{
		Vector3 wp = Camera.main.ScreenToWorldPoint(pos);
		Vector2 touchPos = new Vector2(wp.x, wp.y);
		// A zero-length direction makes the ray test only the point itself, so it returns the
		// collider under the click.
		RaycastHit2D hit = Physics2D.Raycast(touchPos, Vector2.zero);
		if (hit)
		{
			return hit.transform.gameObject;
		}
		return null;
	}
}
