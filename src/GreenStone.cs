/*
 * Hides the zoomed stone and itself at startup, so the stone stays hidden until something else
 * activates it. A click swaps it for the zoomed view and adds the GreenStoneInv item to the
 * inventory together with that zoomed object.
 */
using UnityEngine;

public class GreenStone : MonoBehaviour
{
    SceneController sceneController;
    SpriteResolver spriteResolver;
    GameObject grnStoneZoomed;
    GameObject keyInv;
    InventoryScript invScript;

    // Start is called before the first frame update
    void Start()
    {
        sceneController = Camera.main.GetComponent<SceneController>();
        spriteResolver = sceneController.getSpriteResolver();
        invScript = sceneController.getInventoryScript();
        grnStoneZoomed = sceneController.getGameObject("GreenStoneZoomed");
        keyInv = sceneController.getGameObject("GreenStoneInv");
        grnStoneZoomed.SetActive(false);
        gameObject.SetActive(false);
    }
    private void OnMouseDown()
    {
        gameObject.SetActive(false);
        grnStoneZoomed.SetActive(true);
        invScript.AddToInventory(keyInv, grnStoneZoomed);
    }

}
