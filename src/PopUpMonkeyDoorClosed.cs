/*
 * Opens the DoorZoomed popup on click, unless a popup is already showing.
 */
using UnityEngine;

public class PopUpMonkeyDoorClosed : MonoBehaviour
{

    private SceneController sceneController;
    // Use this for initialization
    void Start()
    {
        sceneController = Camera.main.GetComponent<SceneController>();
    }

    private void OnMouseDown()
    {
        if (!sceneController.isPopupSet())
        {
            sceneController.showPopup("DoorZoomed");
        }
    }
}
