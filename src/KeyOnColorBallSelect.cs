/*
 * A key pickup that starts inactive. On click it moves Key05Zoomed to its own position, shows it,
 * adds it to the inventory with key5Inv and hides itself.
 */
using UnityEngine;
using UnityEngine.UI;

public class KeyOnColorBallSelect : MonoBehaviour
{

    private SceneController sceneController;
    private SpriteResolver spriteResolver;
    private GameObject keyZoomed,keyInv;
    private InventoryScript invScript;

    void Start()
    {
        sceneController = Camera.main.GetComponent<SceneController>();
        spriteResolver = sceneController.getSpriteResolver();
        invScript = sceneController.getInventoryScript();
        
        keyZoomed = sceneController.getGameObject("Key05Zoomed");
        keyInv = sceneController.getGameObject("key5Inv");
        keyZoomed.SetActive(false);
        this.gameObject.SetActive(false);
        
    }

    void OnMouseDown()
    {
        // The zoomed key appears where the pickup was clicked.
        keyZoomed.transform.position = this.transform.position;
        keyZoomed.SetActive(true);
        invScript.AddToInventory(keyInv, keyZoomed);

        this.gameObject.SetActive(false);
    }
}
