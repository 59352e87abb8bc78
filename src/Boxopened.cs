using UnityEngine;

public class Boxopened : MonoBehaviour
{
private SceneController sceneController;

// Use this for initialization
void Start ()
	{
	sceneController = Camera.main.GetComponent<SceneController>();
	gameObject.GetComponent<SpriteRenderer>().enabled = false;
        GameController.controller.playMusic("Fire");
	}

//show pop up on mouse down
void OnMouseDown ()
	{
	// Does not open the zoomed box while another popup is showing.
	if (!sceneController.isPopupSet ())
		{
		sceneController.showPopup("BoxZoomed");
		}
	}
}
