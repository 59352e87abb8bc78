/*
 * Turns a rod around its own position to open a box with two lids. Dragging rotates the rod by the
 * change in pointer angle about the pivot, and the rod angle lifts the upper lid or lowers the
 * lower one in proportion. A lid that passes its threshold is animated away. Once both lids are
 * gone the rod fades, and after the last lid finishes moving, the closed box is hidden, the opened
 * sprite is shown and BoxZoomedScript.setDragEnable is called.
 */
using UnityEngine;

public class RodToOpenScript : MonoBehaviour {
	
    private SceneController sceneController;
    private SpriteResolver spriteResolver;
    private Transform pivot;
    private GameObject boxTop1;
    private GameObject boxTop2;
    private GameObject boxClosed;
    private SpriteRenderer boxOpenSprite;
    private BoxZoomedScript boxZoomedScript;
    private float angleDiff;
    private float rodAngle;
    /// <summary>
    /// Starting y of each lid, used as the base for the offsets and for the reset on release.
    /// </summary>
    private float boxPos2;
    private float boxPos1;
    private float angle;
    private Vector3 v3Pivot;
    private bool box1removed;
    private bool box2removed;
    private float final1Angle = 160f;
    private float final2Angle = -160f;
    private bool dragSet = true;

	// Use this for initialization
		void Start ()
		{
			sceneController = Camera.main.GetComponent<SceneController> ();
			spriteResolver = sceneController.getSpriteResolver ();
			boxTop2 = sceneController.getGameObject ("Boxtop02");
			boxTop1 = sceneController.getGameObject ("BoxTop01");
			boxClosed = sceneController.getGameObject("BoxClosed"); 
			boxOpenSprite = sceneController.getGameObject("Boxopened").GetComponent<SpriteRenderer>(); 
			boxZoomedScript = sceneController.getGameObject("BoxZoomed").GetComponent<BoxZoomedScript>();
			pivot = transform;
			// The pivot is converted to screen space only once, so all drag angles are measured
			// from this stored point.
			v3Pivot = Camera.main.WorldToScreenPoint (pivot.position);
			boxPos2 = boxTop2.transform.position.y;
			boxPos1 = boxTop1.transform.position.y;
		}

    void OnMouseDown ()
    {
        if (((rodAngle >= 0f && rodAngle <= 30f) || (angle >= 330 && angle <= 360f))) {
            Vector3 v3 = Input.mousePosition - v3Pivot;
            // Mathf.Atan2 returns radians in -180..180; 57.29578 converts them to degrees.
            angle = Mathf.Atan2(v3.y, v3.x) * 57.29578f; // calculate angle between mouse position and object
            GameController.controller.playSound("BoxWoodSlide");
        }
        print (angle);
    }
	
    void OnMouseDrag ()
    {
        if (dragSet) {
            Vector3 v3 = Input.mousePosition - v3Pivot;
            float newAngle = Mathf.Atan2 (v3.y, v3.x) * 57.29578f; 
            // Rotation continues only while the rod is within 30 degrees of rest in either
            // direction. eulerAngles.z runs from 0 to 360, so a small clockwise turn reads as a
            // value near 360.
            if ((rodAngle >= 0f && rodAngle <= 30f) || (rodAngle >= 330f && rodAngle <= 360)) {
                angleDiff = Mathf.DeltaAngle (angle, newAngle);
                pivot.Rotate (new Vector3 (0.0f, 0.0f, angleDiff)); // rotate in Z axis
                rodAngle = pivot.eulerAngles.z; // get the object angle
                // Below 200 the rod has turned counter-clockwise and raises the upper lid.
                // Otherwise the clockwise amount, 360 - rodAngle, lowers the lower lid. For
                // example, rodAngle 20 lifts the upper lid by 20 times convertHeight(0.02).
                if (rodAngle < 200) {
                    if (rodAngle > 4.5) {
                        float tempHeight = rodAngle * spriteResolver.convertHeight (0.02f);
                        boxTop2.transform.position = new Vector2 (boxTop2.transform.position.x, boxPos2 + tempHeight);
                    }
                } else {
                    if ((360 - rodAngle) > 5f) {
                        float tempHeight = (360 - rodAngle) * spriteResolver.convertHeight (0.02f);
                        boxTop1.transform.position = new Vector2 (boxTop1.transform.position.x, boxPos1 - tempHeight);
                    }
                }
                angle = newAngle;
            }
            print (angle);
            // Each lid completes only once; the removed flags stop boxTopComplete from firing
            // again on later drag frames.
            if (boxTop2.transform.position.y > spriteResolver.convertHeight (1.54f) && box2removed == false) {
                boxTopComplete (boxTop2);
            }
            if (boxTop1.transform.position.y < spriteResolver.convertHeight (-1.12f) && box1removed == false) {
                boxTopComplete (boxTop1);
            }							
        }
    }

    void OnMouseUp ()
    {
        if (dragSet) {
            // Releasing before both lids are removed returns the rod to zero and both lids to
            // their start heights.
            pivot.eulerAngles = new Vector3 (0f, 0f, 0f);
            rodAngle = 0f;
            boxTop2.transform.position = new Vector2 (boxTop2.transform.position.x, boxPos2);
            boxTop1.transform.position = new Vector2 (boxTop1.transform.position.x, boxPos1);
        }
    }

    void boxTopComplete (GameObject boxTop)
    {
        float endheight = spriteResolver.convertHeight (2.2f);
        if (boxTop == boxTop1) {			
            box1removed = true;
            endheight = (-1f) * spriteResolver.convertHeight (1.5f);
        } else {
            box2removed = true;
        }
        if (box1removed == true && box2removed == true) {
            dragSet = false;
            iTween.FadeTo(gameObject,iTween.Hash("alpha",0f,"time",0.7f));
        }
        // The lid is passed as oncompleteparams so onboxMovecomplete knows which one to hide.
        iTween.MoveTo (boxTop, iTween.Hash ("y", endheight, "easeType", "easeOutCubic", "speed", 1f, "oncomplete", "onboxMovecomplete", "oncompletetarget", gameObject, "oncompleteparams", boxTop));
    }

    void onboxMovecomplete (GameObject boxTop)
    {
        boxTop.SetActive (false);
        if (box1removed == true && box2removed == true) {
            gameObject.SetActive (false);
            boxClosed.SetActive (false);
            boxOpenSprite.enabled = true;
            boxZoomedScript.setDragEnable();
        }
    }
}
