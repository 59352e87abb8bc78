/*
 * Hides itself and the zoomed key at startup, and registers the key item and the green stone item
 * with the inventory. It stays hidden until S17BoxClosed shows it. A click with no popup open
 * swaps it for the zoomed key and adds S17CKeyInv together with that object.
 */
using UnityEngine;

public class S17CkeyInBox : MonoBehaviour
{
    SceneController sceneController;
    SpriteResolver spriteResolver;
    GameObject key;
    GameObject keyInv;
    GameObject greenStoneInv;
    InventoryScript invScript;

    // Start is called before the first frame update
    void Start()
    {
        sceneController = Camera.main.GetComponent<SceneController>();
        spriteResolver = sceneController.getSpriteResolver();
        invScript = sceneController.getInventoryScript();
        key = sceneController.getGameObject("S17CKeyZoomed");
        keyInv = sceneController.getGameObject("S17CKeyInv");
        greenStoneInv = sceneController.getGameObject("GreenStoneInv");
        invScript.addInvObject(keyInv);
        invScript.addInvObject(greenStoneInv);
        key.SetActive(false);
        gameObject.SetActive(false);
    }
    void OnMouseDown()
    {
        if (!sceneController.isPopupSet())
        {
            gameObject.SetActive(false);
            key.SetActive(true);
            invScript.AddToInventory(keyInv, key);
        }
    }
}
