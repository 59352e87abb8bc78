/*
 * Drives a door frame with a glowing stone. showstoneGlow reveals the stone glow and grows it.
 * showDoorOpen slides the glow into place, fades it out and parts the two door halves. When the
 * right half stops, doorOpencomplete marks the level complete and sets dooropnCmplt. Only after
 * that flag is set does a click, with no popup showing, zoom the parent toward a fixed point and
 * load the next level when the zoom ends.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class S24DorframeScript : MonoBehaviour {
    SceneController sceneController;
    SpriteResolver spriteResolver;	
    GameObject doorLftside,doorRghtside,stoneGlow;
    /// <summary>
    /// Stays false until doorOpencomplete runs, so OnMouseDown ignores clicks while the door is
    /// still closed.
    /// </summary>
    bool dooropnCmplt;	


    void Start () 
 	{
	   sceneController = Camera.main.GetComponent<SceneController>();
	   spriteResolver = sceneController.getSpriteResolver();
       doorLftside = sceneController.getGameObject("doorLeftside");
	   doorRghtside	= sceneController.getGameObject("doorRightside");
	   stoneGlow    = sceneController.getGameObject("StoneGlow");
	}
	
	void OnMouseDown()
    {
       if(!sceneController.isPopupSet() && dooropnCmplt)
	   {
           // Turning the collider off stops repeated clicks from restarting the zoom tweens.
           this.gameObject.GetComponent<BoxCollider2D>().enabled = false;
		   Vector2 point = new Vector2(spriteResolver.convertWidth(-1.14f),spriteResolver.convertHeight(-0.2f));
		   iTween.MoveTo(this.gameObject.transform.parent.gameObject,iTween.Hash("x",point.x,"y",point.y,"easeType","easeOutCubic","time",2f));
		   // The parent scales to 2 over the same 2 seconds as its move. The completion callback
		   // targets this object, so onscenecomplete runs once the scale finishes.
		   iTween.ScaleTo(this.gameObject.transform.parent.gameObject,iTween.Hash("x",2,"y",2,"easeType","easeOutCubic","time",2f,"oncomplete","onscenecomplete","oncompletetarget",this.gameObject));
		   GameController.controller.playSound("RoomSwitch");
		}
	}
	
	public void onscenecomplete()
    {		
	   sceneController.LoadNextLevel();
	   this.gameObject.SetActive(false);
	}
	
	public void showDoorOpen()
    {
	   StartCoroutine(DoorOpen());
	}
	
	public void showstoneGlow()
    {
	   stoneGlow.SetActive(true);
	   // This tween is timed by speed rather than time, and starts after a 0.8-second delay.
	   iTween.ScaleTo(stoneGlow,iTween.Hash("x",1.5,"y",1.5,"easeType","easeOutCubic","delay",0.8f,"speed",2f));
	   GameController.controller.playSound("SparklingSound");
	}
	
	IEnumerator DoorOpen()
    {		
		iTween.MoveTo(stoneGlow,iTween.Hash("x",spriteResolver.convertWidth(0.445f),"y",spriteResolver.convertHeight(0.105f),"easeType","easeOutCubic","time",0.6f));
		// The 1-second wait lets the 0.6-second glow move finish before the fade starts.
		yield return new WaitForSeconds (1f);
		iTween.FadeTo(stoneGlow,iTween.Hash("alpha",0f,"time",1f));
	    // Each half moves 0.24 (converted width) outward from its current x. Both take 2 seconds,
	    // and only the right half carries the callback that marks the door open.
	    iTween.MoveTo(doorLftside,iTween.Hash("x",doorLftside.transform.position.x - spriteResolver.convertWidth(0.24f),"easeType","easeOutCubic","time",2f));
		iTween.MoveTo(doorRghtside,iTween.Hash("x",doorRghtside.transform.position.x + spriteResolver.convertWidth(0.24f),"easeType","easeOutCubic","time",2f,"oncomplete","doorOpencomplete","oncompletetarget",this.gameObject));
	}
	
	public void doorOpencomplete()
    {
	   sceneController.setLevelComplete();
	   dooropnCmplt = true;
	}
}
