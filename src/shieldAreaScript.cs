/*
 * Handles the slot where two swords are placed to open a door. Start registers both sword
 * inventory items, then hides the opened-door image and both placed swords. A click with no popup
 * open and a sword item selected removes that item and shows its placed sword. When both swords
 * are shown, the two door halves slide apart. Each slide reports back to openDoorComplete, and
 * after the second report this object gives way to the opened-door image.
 */
using UnityEngine;

public class shieldAreaScript : MonoBehaviour
{
    private SceneController sceneController;

    private SpriteResolver spriteResolver;

    private InventoryScript invScript;

    private GameObject s19Door1;

    private GameObject s19Door2;

    private GameObject S19Sword1;

    private GameObject S19Sword2;

    private GameObject doorOpened;

    private GameObject s19SwordInv;

    private GameObject s19Sword1Inv;

    /// <summary>
    /// Counts finished door tweens; the door counts as open at 2.
    /// </summary>
    private int doorvr;

    private void Start()
    {
        sceneController = Camera.main.GetComponent<SceneController>();
        spriteResolver = sceneController.getSpriteResolver();
        invScript = sceneController.getInventoryScript();
        s19Door1 = sceneController.getGameObject("S19Door1");
        s19Door2 = sceneController.getGameObject("S19Door2");
        S19Sword1 = sceneController.getGameObject("S19Sword1");
        S19Sword2 = sceneController.getGameObject("S19Sword2");
        doorOpened = sceneController.getGameObject("DoorOpened");
        s19SwordInv = sceneController.getGameObject("S19SwordInv");
        s19Sword1Inv = sceneController.getGameObject("S19Sword1Inv");
        invScript.addInvObject(s19SwordInv);
        invScript.addInvObject(s19Sword1Inv);
        doorOpened.SetActive(false);
        S19Sword1.SetActive(false);
        S19Sword2.SetActive(false);
    }

    private void OnMouseDown()
    {
        if (!sceneController.isPopupSet())
        {
            if (invScript.GetSelectedInv() != null && invScript.GetSelectedInv().name == "S19SwordInv")
            {
                invScript.RemoveFromInventory(invScript.GetSelectedInv());
                S19Sword1.SetActive(true);
                // The door opens only when the other sword is already placed, whichever order they
                // are placed in.
                if (S19Sword2.activeSelf)
                {
                    openDoor();
                }
            }

            if (invScript.GetSelectedInv() != null && invScript.GetSelectedInv().name == "S19Sword1Inv")
            {
                invScript.RemoveFromInventory(invScript.GetSelectedInv());
                S19Sword2.SetActive(true);
                if (S19Sword1.activeSelf)
                {
                    openDoor();
                }
            }
        }
    }

    private void openDoor()
    {
        // Each half moves outward by convertWidth(0.5f) over 4 seconds, and both tweens call
        // openDoorComplete on this gameObject.
        iTween.MoveTo(s19Door1, iTween.Hash("x", s19Door1.transform.position.x - spriteResolver.convertWidth(0.5f), "y", s19Door1.transform.position.y, "easeType", "easeOutCubic", "time", 4f, "oncomplete", "openDoorComplete", "oncompletetarget", gameObject));
        iTween.MoveTo(s19Door2, iTween.Hash("x", s19Door2.transform.position.x + spriteResolver.convertWidth(0.5f), "y", s19Door1.transform.position.y, "easeType", "easeOutCubic", "time", 4f, "oncomplete", "openDoorComplete", "oncompletetarget", gameObject));
        // The level is marked complete when the animation starts, not when it ends.
        sceneController.setLevelComplete();
    }

    public void openDoorComplete()
    {
        doorvr++;
        // Only the second callback, once both halves have stopped, shows the opened image and
        // disables this object.
        if (doorvr == 2)
        {
            doorOpened.SetActive(true);
            gameObject.SetActive(false);
        }
    }
}
