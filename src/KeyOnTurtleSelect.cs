/*
 * A key pickup that starts inactive. On click it places Key03Zoomed at its own position, shows it,
 * adds it to the inventory with key3Inv and hides itself.
 */
using UnityEngine;
using UnityEngine.UI;

public class KeyOnTurtleSelect : MonoBehaviour
{

    private SceneController sceneController;
    private SpriteResolver spriteResolver;
    private GameObject keyZoomed, keyInv;
    private InventoryScript invScript;

    void Start()
    {
        sceneController = Camera.main.GetComponent<SceneController>();
        spriteResolver = sceneController.getSpriteResolver();
        invScript = sceneController.getInventoryScript();

        keyZoomed = sceneController.getGameObject("Key03Zoomed");
        keyInv = sceneController.getGameObject("key3Inv");
        keyZoomed.SetActive(false);
        this.gameObject.SetActive(false);
    }

    void OnMouseDown()
    {
        keyZoomed.transform.position = this.transform.position;
        keyZoomed.SetActive(true);
        invScript.AddToInventory(keyInv, keyZoomed);

        this.gameObject.SetActive(false);
    }
}
