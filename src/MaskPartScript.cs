using UnityEngine;

/// <summary>
/// Mask piece the player drags onto the slot named after it plus "Blank".
/// </summary>
public class MaskPartScript : MonoBehaviour {

    private SceneController sceneController;
    MaskPartsMoveScript maskPartsMoveScript;
    private bool dragEnable;
    private Vector2 clickPos;
    private bool objRemoved;

	// Use this for initialization
	
	void Start ()
	{
		sceneController = Camera.main.GetComponent<SceneController> ();		
        maskPartsMoveScript = sceneController.getGameObject("MaskParts").GetComponent<MaskPartsMoveScript>();
	}
	
	// Update is called once per frame
	void Update ()
	{
	}
	
	void OnMouseDown ()
	{
	    // A drag starts only if the conveyor was moving, which also pauses it; a second piece
	    // cannot start while one is held, and a placed piece stays in its slot.
	    dragEnable = !objRemoved && maskPartsMoveScript.SetmaskPartMove (false);
		if (dragEnable == true) {	        								
                clickPos = gameObject.transform.position;
				objRemoved = false;
		}
	}
	
	void OnMouseDrag ()
	{
		if (dragEnable == true) {
			Vector3 tempPos = Camera.main.ScreenToWorldPoint (Input.mousePosition);
			tempPos.z = gameObject.transform.position.z;
			gameObject.transform.position = tempPos;
		}
	}
	
	void OnMouseUp ()
	{		
		// A piece not placed in its slot returns to where it was picked up, and the conveyor
		// restarts.
		if (!objRemoved) {
                maskPartsMoveScript.SetmaskPartMove(true);
            gameObject.transform.position=clickPos;
		}		
	}
	
	void OnTriggerEnter2D (Collider2D coll)
	{
        // Snaps into the slot and takes the slot's parent, so it no longer rides the conveyor.
        if(coll.gameObject.name==gameObject.name+"Blank"){
            GameController.controller.playSound("PotPieceGame");
            dragEnable = false;
            objRemoved = true;
            gameObject.transform.position = coll.gameObject.transform.position;
            gameObject.transform.parent=coll.gameObject.transform.parent;
            maskPartsMoveScript.removeMaskPart(gameObject);            
        }      
	}
}
