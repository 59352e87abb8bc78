/*
 * A paper hint pickup. At Start it also registers six inventory objects, among them the key
 * entries that the key pickup scripts add without registering. Clicking it while no popup is open
 * shows the zoomed paper where the pickup stands, adds it to the inventory and hides the pickup.
 */
using UnityEngine;

public class PaperRollSelect : MonoBehaviour
{

    private SceneController sceneController;
    private SpriteResolver spriteResolver;
    private GameObject paperZoomed,paperInv, ballInv, key2Inv, key5Inv, keyInv, key3Inv;
    private InventoryScript invScript;

    void Start()
    {
        sceneController = Camera.main.GetComponent<SceneController>();
        spriteResolver = sceneController.getSpriteResolver();
        invScript = sceneController.getInventoryScript();
        paperZoomed = sceneController.getGameObject("paperhintZoomed");
        paperInv = sceneController.getGameObject("PaperHintInv");
        ballInv = sceneController.getGameObject("BallsToInv");
        key2Inv = sceneController.getGameObject("Key2Inv");
        key5Inv = sceneController.getGameObject("key5Inv");
        keyInv = sceneController.getGameObject("Key1Inv");
        key3Inv = sceneController.getGameObject("key3Inv");

        // key5Inv, Key1Inv and key3Inv are registered here, and KeyOnColorBallSelect,
        // KeyOnTreasurBoxSelect and KeyOnTurtleSelect rely on that.
        invScript.addInvObject(paperInv);
        invScript.addInvObject(ballInv);
        invScript.addInvObject(key2Inv);
        invScript.addInvObject(key5Inv);
        invScript.addInvObject(keyInv);
        invScript.addInvObject(key3Inv);
        paperZoomed.SetActive(false);
    }

    void OnMouseDown()
    {
        // Clicks are ignored while a popup is open, so the paper cannot be taken through it.
        if (!sceneController.isPopupSet())
        {
            paperZoomed.transform.position = this.transform.position;
            paperZoomed.SetActive(true);
            invScript.AddToInventory(paperInv, paperZoomed);
            this.gameObject.SetActive(false);
        }
        
    }
}
