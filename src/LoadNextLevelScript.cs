/*
 * On a tap, tweens the parent to a position from the first row of the game controller's scene
 * position table and doubles its scale over 2 seconds. When the scale tween ends, the next level
 * loads and this object hides.
 */
using UnityEngine;

public class LoadNextLevelScript : MonoBehaviour {

	private SceneController sceneController;
	private SpriteResolver spriteResolver;

	// Use this for initialization
	void Start () {
		sceneController = Camera.main.GetComponent<SceneController>();
		spriteResolver = GameController.controller.getSpriteResolver ();
	}

	
	void OnMouseDown () {
		// The collider is disabled first, so a second tap during the tween can't start another
		// one.
		gameObject.GetComponent<BoxCollider2D>().enabled=false;
				// Only row 0 is read; its x and y go through the sprite resolver before use.
				float[,] sclPos = GameController.controller.getScenePos();
				Vector2 pos = new Vector2 (spriteResolver.convertWidth(sclPos[0,0]),
				                           spriteResolver.convertHeight(sclPos[0,1]));
				print ("LoadNextLevelScript: "+pos.x+" : "+pos.y);
				iTween.MoveTo (gameObject.transform.parent.gameObject, iTween.Hash ("x", pos.x,"y",pos.y, "easeType", "easeOutCubic", "time", 2f));
				iTween.ScaleTo (gameObject.transform.parent.gameObject, iTween.Hash ("x", 2, 
		                                                                     "y", 2, 
				                                                                     "easeType", "easeOutCubic", "time", 2f, 
				                                                                    "oncomplete", "onscenecomplete", "oncompletetarget", gameObject));
		             
		GameController.controller.playSound ("RoomSwitch");
	}

	/// <summary>
	/// iTween calls this by its "oncomplete" name on this object, so renaming it breaks the level
	/// switch.
	/// </summary>
	public void onscenecomplete () {
		sceneController.LoadNextLevel();
		gameObject.SetActive (false);
	}
}
