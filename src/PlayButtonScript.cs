/*
 * Play button. A tap plays a sound, disables the collider so it can't fire twice, and tweens the
 * parent toward a small x offset while doubling its scale over 2 seconds. When the scale tween
 * ends, a saved language index of 0 or more is applied and the level scene loads; otherwise the
 * language panel opens.
 */
using UnityEngine;



public class PlayButtonScript : MonoBehaviour {
	private SceneController sceneController;
	private SpriteResolver spriteResolver;
	private GameObject languagePanel;
	
	void Start () {
		sceneController = Camera.main.GetComponent<SceneController> ();
		languagePanel = sceneController.getGameObject ("LanguagePanel");
		spriteResolver = GameController.controller.getSpriteResolver ();		
	}
	
	void OnMouseDown () {
		GameController.controller.playSound ("DoorOpen");
		gameObject.GetComponent<BoxCollider2D>().enabled=false;
		Vector2 vect2 = new Vector2 (spriteResolver.convertWidth(0.27f),
		                             spriteResolver.convertHeight(0));
		iTween.MoveTo(gameObject.transform.parent.gameObject,iTween.Hash("x",vect2.x,"y",vect2.y,"easeType","easeOutCubic","time",2f));
		iTween.ScaleTo(gameObject.transform.parent.gameObject,iTween.Hash("x",2,"y",2,"easeType","easeOutCubic","time",2f,
		                                                                  "oncomplete","onscenecomplete","oncompletetarget",gameObject));
	}

	/// <summary>
	/// Invoked by iTween through the "oncomplete" name; -1 or less means no language has been
	/// chosen yet.
	/// </summary>
	public void onscenecomplete () {

		if (GameController.controller.getLangSelVr () > -1) {
						GameController.controller.changeLang (GameController.controller.getLangSelVr ());
						GameController.controller.loadLevel ("LevelScene");
				} else {
						languagePanel.SetActive (true);
				}
	}
}
