/*
 * On start, registers the names of this scene's popups with the scene controller, and opens the
 * box popup when the box is clicked while no popup is showing.
 */
using UnityEngine;

public class S21BoxsInScene : MonoBehaviour
{
    private SceneController sceneController;

	void Start () {
        sceneController = Camera.main.GetComponent<SceneController>();
        sceneController.addPopups(new string[] { "S21ActivityBg", "S21BoxBg", "PotZoomedBg", "S21DoorClosed", "PotZoomed1", "PotZoomed2", "PotZoomed3", "PotZoomed4" });
    }
    void OnMouseDown()
    {
        if (!sceneController.isPopupSet())
        {
            sceneController.showPopup("S21BoxBg");
        }        
    }    
}
