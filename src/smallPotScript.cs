/*
 * Opens the zoomed view of whichever small pot was clicked. The popup is chosen from the object's
 * own name, and nothing opens while another popup is showing.
 */
using UnityEngine;


/// <summary>
/// Script to Handle small pot Click
/// Only for Scene -21
/// </summary>
public class smallPotScript : MonoBehaviour
{

    private SceneController sceneController;

    void Start()
    {
        sceneController = Camera.main.GetComponent<SceneController>();
    }

    void OnMouseDown()
    {
        if(!sceneController.isPopupSet())
        {
            // Each name from smallPot1 to smallPot4 maps to the PotZoomed popup with the same
            // number; any other name opens nothing.
            if(this.gameObject.name == "smallPot1")
            {
               sceneController.showPopup("PotZoomed1"); 
            }
            if(this.gameObject.name == "smallPot2")
            {
               sceneController.showPopup("PotZoomed2"); 
            }
            if(this.gameObject.name == "smallPot3")
            {
               sceneController.showPopup("PotZoomed3"); 
            }
            if(this.gameObject.name == "smallPot4")
            {
              sceneController.showPopup("PotZoomed4"); 
            }
        }
    }
}
