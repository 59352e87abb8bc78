/*
 * Animates a globe through three stages. After a one-second wait the globe eases upward. Its
 * sprite is then swapped for the "Globe2" object. Two seconds later the broken-globe halves and
 * the "S25Key" object appear, and this object deactivates. moveGlobe is the entry point and is
 * called from outside this file. Start must run first, because it looks up the scene objects and
 * hides the three later globe stages.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class GlobeScript : MonoBehaviour {
	SceneController sceneController;
	SpriteResolver spriteResolver;
	GameObject globe2,globe3Back,s25Key,globe3Front;
	SpriteRenderer spriteRndr;
	
	void Start () 
	{
	   sceneController = Camera.main.GetComponent<SceneController>();
	   spriteResolver = sceneController.getSpriteResolver();
	   globe2 = sceneController.getGameObject("Globe2");
	   globe3Back = sceneController.getGameObject("Globe3Back");
	   s25Key = sceneController.getGameObject("S25Key");
	   globe3Front = sceneController.getGameObject("Globe3Front");
	   spriteRndr = this.gameObject.GetComponent<SpriteRenderer>();
	   globe2.SetActive(false);
	   globe3Back.SetActive(false);
	   globe3Front.SetActive(false);
	}
	
	public void moveGlobe()
    {
	  StartCoroutine(moveGlobeUp());
	}
	
	IEnumerator moveGlobeUp()
    {
	   yield return new WaitForSeconds (1f);
	   // The target y is the current y plus 0.5, converted through spriteResolver; x is passed
	   // unchanged, so the globe only moves vertically. After the 4-second ease, iTween calls
	   // moveGlobeComplete on this object.
	   iTween.MoveTo(this.gameObject,iTween.Hash("x",this.gameObject.transform.position.x,"y",this.gameObject.transform.position.y + spriteResolver.convertHeight(0.5f),"easeType","easeOutCubic","time",4f,"oncomplete","moveGlobeComplete","oncompletetarget",this.gameObject));
	   GameController.controller.playSound("SymbolClueFound");
	}
	
	public void moveGlobeComplete()
    {
		// Only the renderer is hidden, not the object, so the coroutine started next can still run
		// on this active GameObject.
		spriteRndr.enabled = false;
		globe2.SetActive(true);
		StartCoroutine(breakGlobe());
	}
	
	IEnumerator breakGlobe()
    {
		yield return new WaitForSeconds (2f);
		globe3Back.SetActive(true);
		s25Key.SetActive(true);
		globe3Front.SetActive(true);
		// The two lines after this one still run in the same step after deactivation, so the
		// renderer is enabled again for any later reactivation.
		this.gameObject.SetActive(false);
		spriteRndr.enabled = true;
		GameController.controller.playSound("GlassBreak");
	}
}
