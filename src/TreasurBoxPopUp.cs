/*
 * Opens the BoxBg popup when this object is clicked, but only while no popup is already showing.
 */
using UnityEngine;

public class TreasurBoxPopUp : MonoBehaviour {

    SceneController sceneController;

    private void Start()
    {
        sceneController = Camera.main.GetComponent<SceneController>();
    }

    private void OnMouseDown()
    {
        if (!sceneController.isPopupSet())
        {
            sceneController.showPopup("BoxBg");
        }
    }
}
