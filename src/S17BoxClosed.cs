/*
 * Opens the closed box when it is clicked with GreenStoneInv selected and no popup open. It hides
 * itself and shows the opened box, the stone on the box and the key inside. The stone item is then
 * used up. Any other selection does nothing.
 */
using UnityEngine;

public class S17BoxClosed : MonoBehaviour
{
    SceneController sceneController;
    InventoryScript invScript;
    GameObject s17BoxOpened;
    GameObject s17CkeyInBox;
    GameObject greenStoneOnBox;

    // Start is called before the first frame update
    void Start()
    {
        sceneController = Camera.main.GetComponent<SceneController>();
        invScript = sceneController.getInventoryScript();
        s17BoxOpened = sceneController.getGameObject("S17BoxOpened");
        s17CkeyInBox = sceneController.getGameObject("S17CkeyInBox");
        greenStoneOnBox = sceneController.getGameObject("GreenStoneOnBox");
        // The key in the box is not hidden here, because S17CkeyInBox hides itself in its own
        // Start.
        s17BoxOpened.SetActive(false);
        greenStoneOnBox.SetActive(false);
    }

    void OnMouseDown()
    {
        if( !sceneController.isPopupSet() && invScript.GetSelectedInv() != null)
        {
            if (invScript.GetSelectedInv().name == "GreenStoneInv")
            {
                gameObject.SetActive(false);
                s17BoxOpened.SetActive(true);
                greenStoneOnBox.SetActive(true);
                s17CkeyInBox.SetActive(true);
                invScript.RemoveFromInventory(invScript.GetSelectedInv());
            }
            
        }
        
    }
}
