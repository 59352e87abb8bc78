/*
 * A key pickup that stays active from the start and registers Key4Inv with the inventory. On click
 * it shows Key04Zoomed at its own position, adds it to the inventory and hides itself.
 */
using UnityEngine;
using UnityEngine.UI;

public class KeyOnFrontBoxSelect : MonoBehaviour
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

        keyZoomed = sceneController.getGameObject("Key04Zoomed");
        keyInv = sceneController.getGameObject("Key4Inv");
        invScript.addInvObject(keyInv);
        keyZoomed.SetActive(false);
    }

    void OnMouseDown()
    {
        keyZoomed.transform.position = this.transform.position;
        keyZoomed.SetActive(true);
        invScript.AddToInventory(keyInv, keyZoomed);

        this.gameObject.SetActive(false);
    }
}
