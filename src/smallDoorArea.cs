/*
 * Either opens the door popup or, once openDoor has been called, leaves the scene. In that case
 * the parent background slides to convertWidth(-0.77) and doubles its scale over two seconds, and
 * when the scale tween ends, onscenecomplete loads the next level. Clicks are ignored while a
 * popup is open or the mirror is out.
 */
using UnityEngine;

public class smallDoorArea : MonoBehaviour {

	private SceneController sceneController;	
	private S28BgScript s28BgScript;
	private GameObject doorOpened02;
	private bool doorOpened;
	private SpriteResolver spriteResolver;


	/// <summary>
	/// Each row pairs an object name with a second sprite name for the scene controller; the table
	/// is registered in Start.
	/// </summary>
	private string[,] diffTextureArr=new string[,]{
		{"StoneZoomed1","StoneZoomed"},
		{"StoneZoomed2","StoneZoomed"},
		{"StoneZoomed3","StoneZoomed"},
		{"Gem3","gem3"},
		{"Gem7","gem7"},
		{"Gem8","gem8"},
		{"Symbol1","Symbol"},
		{"MirrorZoomed","Mirror1"},
		{"StoneOnDoor1","StoneOnDoor"},
		{"StoneOnDoor2","StoneOnDoor"},
		{"StoneOnDoor3","StoneOnDoor"},
		{"StoneInv1","StoneInv"},
		{"StoneInv2","StoneInv"},
		{"StoneInv3","StoneInv"}
	};

	void Start () {
		sceneController = Camera.main.GetComponent<SceneController>();
		s28BgScript = sceneController.getGameObject("Bg").GetComponent<S28BgScript>();		
		spriteResolver= GameController.controller.getSpriteResolver();	
		doorOpened02= sceneController.getGameObject("DoorOpened02");	
		doorOpened02.SetActive(false);
		sceneController.setSceneDiffSprites(diffTextureArr);
	}

	void OnMouseDown(){
		if(!sceneController.isPopupSet() && !s28BgScript.getmirrorSet()){
			if(doorOpened){
				// Disabling the collider stops further clicks from restarting the tweens during
				// the two-second zoom.
				gameObject.GetComponent<BoxCollider2D>().enabled=false;
				Vector2 bgPos=new Vector2(spriteResolver.convertWidth(-0.77f),spriteResolver.convertHeight(0));
				iTween.MoveTo((gameObject.transform.parent).gameObject, iTween.Hash("x",bgPos.x,"y",bgPos.y,"easeType","easeOutCubic","time",2.0f));			
				iTween.ScaleTo((gameObject.transform.parent).gameObject, iTween.Hash("x",2,"y",2,"easeType","easeOutCubic","time",2.0f,
					"oncomplete","onscenecomplete","oncompletetarget",gameObject));
				GameController.controller.playSound("RoomSwitch");
			}else{
				sceneController.showPopup("DoorZoomed");
			}
			// This runs in both branches, so the back button moves even when the scene is being
			// left.
			sceneController.changeBackButtonPos(-2.1f, 0f);
		}
	}

	public void onscenecomplete(){
		sceneController.LoadNextLevel();
		gameObject.SetActive(false);
	}

	public void openDoor(){
		doorOpened02.SetActive(true);
		doorOpened=true;
	}
}
