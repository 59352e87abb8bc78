/*
 * Drives the games panel, which survives scene loads. Start finds the icon strip and the close
 * button, then hides the panel. showAdsMove slides the strip in once per showing. A tap on
 * AdsClose hides the panel, turns colliders back on and re-arms the slide for the next showing.
 */
using UnityEngine;

public class AdsPanelScript : MonoBehaviour
{
#region Initialize variables
	
	private SpriteResolver spriteResolver;
	
	private GameObject adsIcons;
	private GameObject adsClose;
	
	private bool adsMoveSet;
#endregion
	
	private void Start ()
	{
		DontDestroyOnLoad(gameObject);
		
		spriteResolver=GameController.controller.getSpriteResolver();
		
		adsIcons=transform.FindChild("SmallAdsIcons").gameObject;
		adsClose=transform.FindChild("AdsClose").gameObject;
		
		gameObject.SetActive(false);
	}
	
	public void showAdsMove()
	{
		if(!adsMoveSet)
		{
			adsMoveSet=true;
			
			// The strip starts at converted width 4.8, off to the right, and eases to 0 over 2
			// seconds.
			adsIcons.transform.position=new Vector3(spriteResolver.convertWidth(4.8f), adsIcons.transform.position.y, adsIcons.transform.position.z);
			
			iTween.MoveTo(adsIcons, iTween.Hash("x",spriteResolver.convertWidth(0), "easeType", "easeOutCubic", "time", 2f));
		}
	}
	
	private void Update()
	{
		// Runs only while the panel is active, since an inactive object gets no Update.
		if (Input.GetMouseButtonDown(0))
		{
			GameObject touchedObj=getTouchObject(Input.mousePosition);
			
			if(touchedObj==adsClose)
			{
				adsMoveSet=false;
				gameObject.SetActive(false);
				
				GameController.controller.resetAllColliders(true);
				GameController.controller.playSound("Click");
			}
		}
	}
	
	private GameObject getTouchObject(Vector2 pos)
	{
		Vector3 wp = Camera.main.ScreenToWorldPoint(pos);
		Vector2 touchPos = new Vector2(wp.x, wp.y); 
		
		RaycastHit2D hit = Physics2D.Raycast(touchPos, Vector2.zero);
		
		if (hit)
		{
			return hit.transform.gameObject;
		}
		
		return null;
	}
}
