/*
 * Lets the player drag a pot inside a clamped box. On release, a pot lifted above a set height
 * drops, and once it lands it reports to WheelScript to advance its breaking. A lower pot just
 * settles back to its resting height.
 */
using UnityEngine;

public class PotScript : MonoBehaviour {

    private SceneController sceneController;
    private SpriteResolver spriteResolver;
    private WheelScript wheelScript;
    private GameObject wheel;
    private Vector2 initPos;
    private Vector2 finalPos;
    private Vector2 startPos;
    private bool potCollide;

	// Use this for initialization
		void Start ()
		{
			sceneController = Camera.main.GetComponent<SceneController> ();
			wheel = sceneController.getGameObject ("S5Bg");
			wheelScript = wheel.GetComponent<WheelScript> ();
			spriteResolver = sceneController.getSpriteResolver ();		
		}

    void OnMouseDown ()
    {
        initPos = Camera.main.ScreenToWorldPoint (Input.mousePosition);
        startPos = initPos;
    }

    void OnMouseDrag ()
    {		
        finalPos = Camera.main.ScreenToWorldPoint (Input.mousePosition);
        // Moves by the change since the last drag frame rather than jumping to the pointer, so the
        // grab offset is kept. initPos then advances to the current point.
        Vector2 tempTransPos = finalPos - initPos;
        tempTransPos.x = Mathf.Clamp (gameObject.transform.position.x + tempTransPos.x, spriteResolver.convertWidth (-1.0f), spriteResolver.convertWidth (0.9f));
        tempTransPos.y = Mathf.Clamp (gameObject.transform.position.y + tempTransPos.y, spriteResolver.convertHeight (-0.2f), spriteResolver.convertHeight (1.2f));
        Vector2 tempNormPos = new Vector2 (tempTransPos.x, tempTransPos.y);
        gameObject.transform.position = tempNormPos;
        initPos = finalPos;		
    }

    void OnMouseUp ()
    {
        // Only the high drop has an oncomplete callback, so a short drop never breaks the pot.
        if (gameObject.transform.position.y > spriteResolver.convertHeight (0.5f)) {
            iTween.MoveTo (gameObject, iTween.Hash ("y", spriteResolver.convertHeight (-0.4f), "easeType", "easeOutCubic", "time", 1f, "oncomplete", "potcomplete", "oncompletetarget", gameObject));
        } else {
            iTween.MoveTo (gameObject, iTween.Hash ("y", spriteResolver.convertHeight (-0.2f), "easeType", "easeOutCubic", "time", 1f));
        }
    }

    public void potcomplete ()
    {
        GameController.controller.playSound ("FallingObject_02");
        wheelScript.showPotBroken (gameObject);
    }
}
