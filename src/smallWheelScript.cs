/*
 * Registers this scene's four popup names with SceneController and opens the WheelZoomed popup on
 * a click while no popup is showing.
 */
using UnityEngine;

public class smallWheelScript : MonoBehaviour {

    SceneController sceneController;

    // Use this for initialization
    void Start()
    {
        sceneController = Camera.main.GetComponent<SceneController>();
        sceneController.addPopups(new string[] { "S26BoxBg", "S26DoorBg", "WheelZoomed" ,"FloorZoomed" });
    }

    private void OnMouseDown()
    {
        if (!sceneController.isPopupSet())
        {
            sceneController.showPopup("WheelZoomed");
        }
        
    }
}
