/*
 * Start hides both this object and the zoomed key. Once this object is shown again, a click hides
 * it, shows the zoomed key and adds S21KeyInv to the inventory.
 */
using UnityEngine;

public class S21KeyInScene : MonoBehaviour
{
    private SceneController sceneController;
    private SpriteResolver spriteResolver;
    private GameObject key;
    private GameObject keyInv;
    private InventoryScript invScript;

    void Start()
    {
        sceneController = Camera.main.GetComponent<SceneController>();
        spriteResolver = sceneController.getSpriteResolver();
        invScript = sceneController.getInventoryScript();
        key = sceneController.getGameObject("S21KeyZoomed");
        keyInv = sceneController.getGameObject("S21KeyInv");
        key.SetActive(false);
        this.gameObject.SetActive(false);
    }
    void OnMouseDown()
    {
        this.gameObject.SetActive(false);
        key.SetActive(true);
        invScript.AddToInventory(keyInv, key);
    }
}
