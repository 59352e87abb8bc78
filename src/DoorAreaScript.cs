/*
 * Door panel that takes the green and red keys from the inventory, one key per click in either
 * order, and opens once both are placed. After the second key it marks the level complete and
 * swaps the closed door for the open one. It then fades its parent out over two seconds and hides
 * the popup.
 */
using UnityEngine;

public class DoorAreaScript : MonoBehaviour
{
    private SceneController sceneController;
    private InventoryScript invScript;
    private GameObject openedDoor;
    private GameObject greenKeyInside;
    private GameObject redKeyInside;
    private GameObject s16DoorClosed;
    private int keyVr;
    /// <summary>
    /// Cleared once both keys are in, so later clicks do nothing.
    /// </summary>
    private bool dragEnbl = true;
    // Use this for initialization
    void Start()
    {
        sceneController = Camera.main.GetComponent<SceneController>();
        invScript = sceneController.getInventoryScript();
        greenKeyInside = sceneController.getGameObject("GreenKeyInside");
        redKeyInside = sceneController.getGameObject("RedKeyInside");
        openedDoor = sceneController.getGameObject("OpenedDoor");
        s16DoorClosed = sceneController.getGameObject("S16DoorClosed");
        greenKeyInside.SetActive(false);
        redKeyInside.SetActive(false);
    }

    private void OnMouseDown()
    {
        //Check is Door Key is identified or not
        if (dragEnbl)
        {
            if (invScript.GetSelectedInv() != null && invScript.GetSelectedInv().name == "GreenKeyInventory")
            {
                greenKeyInside.SetActive(true);
                invScript.RemoveFromInventory(invScript.GetSelectedInv());
                // keyVr counts placed keys; each key is removed from the inventory when it is
                // placed.
                keyVr++;
            }
            if (invScript.GetSelectedInv() != null && invScript.GetSelectedInv().name == "RedKeyInventory")
            {
                redKeyInside.SetActive(true);
                invScript.RemoveFromInventory(invScript.GetSelectedInv());
                keyVr++;
            }
            if (keyVr == 2)
            {
                dragEnbl = false;
                sceneController.setLevelComplete();
                openedDoor.SetActive(true);
                s16DoorClosed.SetActive(false);
                // When the fade ends, iTween calls showDoorOpencomplete by name on this object, so
                // that method must stay public under that name.
                iTween.FadeTo(transform.parent.gameObject, iTween.Hash("alpha",0f,"time",2.0f,"includechildren", true,"oncomplete","showDoorOpencomplete","oncompletetarget", this.gameObject));
            }
        }
    }

    public void showDoorOpencomplete()
    {
        sceneController.hideCurrentPopup();
    }
}
