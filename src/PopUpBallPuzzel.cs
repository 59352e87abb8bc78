/*
 * Opens the ball-puzzle popup BG02 when clicked, unless a popup is already showing, and hides the
 * inventory and menu while it is open. When the puzzle is solved, ArrangeBall shows the inventory
 * again and hides the popup.
 */
using UnityEngine;

public class PopUpBallPuzzel : MonoBehaviour {

    private SceneController sceneController;
	// Use this for initialization
	void Start () {
        sceneController = Camera.main.GetComponent<SceneController>();
	}

    private void OnMouseDown()
    {
        if (!sceneController.isPopupSet())
        {
            sceneController.hideshowInventory(false);
            sceneController.hideshowMenu(false);
            sceneController.showPopup("BG02");
            GameController.controller.resetAdDisable(true);
            GameController.controller.showAds(false);
        }
    }
}
