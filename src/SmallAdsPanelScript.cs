/*
 * Runs a strip of twelve small ad icons that slides in when the panel starts. A horizontal swipe
 * across the strip scrolls it, and a tap on an icon opens that game's store page. Start takes each
 * icon object and its sprite by name from the SceneController and SpriteResolver. Update pairs a
 * press with its release on the same strip to tell a swipe from a tap. All positions go through
 * SpriteResolver conversion so they scale with the chosen resolution.
 */
using UnityEngine;

public class SmallAdsPanelScript : MonoBehaviour
{
#region Initialize variables
	
	private SceneController sceneController;
	private SpriteResolver spriteResolver;
	
	private GameObject adsIcons;
	
	/// <summary>
	/// These three arrays are parallel: index k in the icon, name and link arrays refers to the
	/// same ad.
	/// </summary>
	private GameObject[] adsIconArr=new GameObject[12];
	private string[] adsIconNameArr=new string[]{"GrandOakEscapeS","GymEscape","HauntedHouseSmall","HospitalEscape2","GarageEscape","BankEscape","LibraryEscape","FireHouseSmall","ChristmasEscape","CaveEscape","StoreEscape","HospitalEscape"};
	private string[] ourAdLinkArr=new string[]{"EscapeGameHouseonTreeAdventure","EscapeGameGymEscape","EscapeGameHauntedMansionEscape","EscapeGameHospitalEscapeAdventure","EscapeGameGarageEscape","EscapeGameBankEscape","EscapeGameLibraryEscape","EscapeGameFireHouseEscape","EscapeGameChristmasSantaEscape","EscapeGameDarkCaveEscape","ToyEscape","HospitalEscape"};
	
	private int adSetindx;
	
	private float adx;
	
	private int levelVr;
	
	/// <summary>
	/// Only the length of this array is used, to bound the hit test loop; its rects are never
	/// filled.
	/// </summary>
	private Rect[] adsIconrectArr=new Rect[12];
	
	private GameObject houseOnTreeIcon;
	
	/// <summary>
	/// Index of the icon under the last press, or -1 when the press hit no icon.
	/// </summary>
	private int ourAdClickedindx;
	
	private Sprite[] adSprites;
#endregion
	
	private void Start ()
	{
		sceneController=Camera.main.GetComponent<SceneController>();
		spriteResolver=sceneController.getSpriteResolver();;
		
		adsIcons=sceneController.getGameObject("SmallAdsIcons");
		
		houseOnTreeIcon=sceneController.getGameObject("HouseOnTreeIcon");
		
		adSprites=spriteResolver.loadAssets("Ad");
		
		for(int j=0; j<adsIconArr.Length; j++)
		{
			adsIconArr[j]=sceneController.getGameObject(adsIconNameArr[j]);
			SpriteRenderer oAdsIcon=adsIconArr[j].GetComponent<SpriteRenderer>();
			
			if(oAdsIcon!=null)
			{
				oAdsIcon.sprite=null;
				
				// An icon keeps a null sprite unless an ad sprite has exactly the same name as its
				// object.
				for(int h=0; h<adSprites.Length; h++)
				{
					if(adsIconArr[j].name==adSprites[h].name)
					oAdsIcon.sprite=adSprites[h];
				}
			}
		}
		
		for(int k=0; k<adSprites.Length; k++)
		{
			if(adSprites[k].name=="NeodotsGameSmallAdsBg")
			{
				sceneController.getGameObject("NeodotsGameSmallAdsBg").GetComponent<SpriteRenderer>().sprite=adSprites[k];
			}
		}
		
		// The strip slides in from wherever it was placed to x 0 over two seconds.
		iTween.MoveTo(adsIcons, iTween.Hash("x",spriteResolver.convertWidth(0), "easeType", "easeOutCubic", "time", 2f));
	}
	
	private void Update()
	{
		if (Input.GetMouseButtonDown(0))
		{
			GameObject touchedObj=getTouchObject(Input.mousePosition);
			
			if(touchedObj==adsIcons)
			{
			// The press x is kept so the release can measure how far the finger moved.
			adx=Input.mousePosition.x;
			
			ourAdClickedindx=getClickIndex(Input.mousePosition);
			}
		}
		
		if(Input.GetMouseButtonUp(0))
		{
			GameObject touchedObj=getTouchObject(Input.mousePosition);
			
			if(touchedObj==adsIcons)
			{
				// Movement past 6 units, scaled to the resolution, counts as a swipe: at hdpi that
				// is 6/480*800 = 10.
				if(Mathf.Abs(adx-Input.mousePosition.x)>spriteResolver.convertWidth(6f))
				{
					float fx=0;
					
					if(adx>Input.mousePosition.x)
					{
						// A leftward swipe moves the strip to -2.44, and a rightward one moves it
						// back to 0.
						fx=-2.44f;
					}
					
					iTween.MoveTo(adsIcons, iTween.Hash("x",spriteResolver.convertWidth(fx), "easeType", "easeOutCubic", "time", 2f));
				}
				else
				{
					print("ourAdClickedindx: "+ourAdClickedindx);
					
					// A tap only opens a link when the press landed on an icon.
					if(ourAdClickedindx>-1)
					{
						Application.OpenURL("market://details?id=com.neodots."+ourAdLinkArr[ourAdClickedindx]+"&hl=en");
						
						
						GameController.controller.playSound("Click");
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Returns the first icon whose box overlaps a small box at the touch point, or -1 if none
	/// does.
	/// </summary>
	private int getClickIndex(Vector2 pos)
	{
		Vector3 wp = Camera.main.ScreenToWorldPoint(pos);
		Vector2 touchPos = new Vector2(wp.x, wp.y); 
		
		Rect clickedRect=new Rect(touchPos.x, touchPos.y, spriteResolver.convertWidth(0.2f), spriteResolver.convertHeight(0.2f));
		
		for(int k=0; k<adsIconrectArr.Length; k++)
		{
			// Each icon box is 0.96 wide and centred on the icon in x, and 1.22 tall starting 0.6
			// below its centre.
			Rect iconRect=new Rect(adsIconArr[k].transform.position.x-spriteResolver.convertWidth(0.48f), adsIconArr[k].transform.position.y-spriteResolver.convertHeight(0.6f), spriteResolver.convertWidth(0.96f), spriteResolver.convertHeight(1.22f));
			
			if(iconRect.Overlaps(clickedRect))
			{
				return k;
			}
		}
		
		return -1;
	}
	
	private GameObject getTouchObject(Vector2 pos)
	{
		Vector3 wp = Camera.main.ScreenToWorldPoint(pos);
		Vector2 touchPos = new Vector2(wp.x, wp.y); 
		
		// A zero direction makes the raycast return the collider that contains the touch point.
		RaycastHit2D hit = Physics2D.Raycast(touchPos, Vector2.zero);
		
		if (hit)
		{
			return hit.transform.gameObject;
		}
		
		return null;
	}
}
