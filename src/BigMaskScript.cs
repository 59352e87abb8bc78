/*
 * Slides this mask along x: on start it eases to the right-hand stop, and each swipe moves it left
 * or right within two clamped limits while keeping its y.
 */
using UnityEngine;

public class BigMaskScript : MonoBehaviour {

    private SceneController sceneController;
    private SpriteResolver spriteResolver;
    private Vector3 initPos;
    private Vector3 finalPos;

	// Use this for initialization
	void Start () {
        sceneController = Camera.main.GetComponent<SceneController> ();	
        spriteResolver = sceneController.getSpriteResolver ();
        iTween.MoveTo (gameObject, iTween.Hash ("x", spriteResolver.convertWidth (1.88f), "easeType", "easeOutCubic", "speed", 1f));
    }

    void OnMouseDown ()
    {
        print ("OnMouseDown");
        initPos = Input.mousePosition;
    }

    void OnMouseUp ()
    {
        GameController.controller.playSound ("BoxWoodSlide");
        finalPos = Input.mousePosition;
        // The travel uses the full swipe length, including vertical movement, but only the sign of
        // the horizontal change sets the direction. Mathf.Sign(0) is 1, so a purely vertical swipe
        // moves the mask right.
        float dist = (finalPos - initPos).magnitude;
        float direction = Mathf.Sign (finalPos.x - initPos.x);
        Vector2 tempNormPos = new Vector2 (Mathf.Clamp (transform.position.x + (dist * spriteResolver.convertWidth (0.01f) * direction), spriteResolver.convertWidth (-2.66f), spriteResolver.convertWidth (1.88f)), transform.position.y);
        iTween.MoveTo (gameObject, iTween.Hash ("x", tempNormPos.x, "y", tempNormPos.y, "easeType", "easeOutCubic", "speed", 1f));
    }    
}
