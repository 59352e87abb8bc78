/*
 * Small green key that starts hidden. Clicking it hides it, shows the large key and adds that key
 * to the inventory. The key is paired with the GreenKeyInventory object, which DoorAreaScript
 * looks for by name.
 */
using UnityEngine;

public class GreenKeySmallScritp : MonoBehaviour {

    private SceneController sceneController;
    private SpriteResolver spriteResolver;
    private GameObject key;
    private GameObject keyInv;
    private InventoryScript invScript;

    // Use this for initialization
    void Start ()
    {
        sceneController = Camera.main.GetComponent<SceneController>();
        spriteResolver = sceneController.getSpriteResolver();
        invScript = sceneController.getInventoryScript();
        key = sceneController.getGameObject("GreenKeyBig");
        keyInv = sceneController.getGameObject("GreenKeyInventory");
        key.SetActive(false);
        // Because it hides itself in Start, it reacts to clicks only after something else
        // activates it.
        gameObject.SetActive(false);
    }

    private void OnMouseDown()
    {
        gameObject.SetActive(false);
        key.SetActive(true);
        invScript.AddToInventory(keyInv, key);
    }
}
