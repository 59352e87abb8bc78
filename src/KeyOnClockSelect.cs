/*
 * Acts as a pickup for a key: a click shows Key02Zoomed where this object stands, adds Key2Inv to
 * the inventory paired with it, and hides this object.
 */
using UnityEngine;

public class KeyOnClockSelect : MonoBehaviour {

    SceneController sceneController;
    SpriteResolver spriteResolver;

    GameObject keyZoomed;
    GameObject keyInv;

    InventoryScript invScript;

    private void Start()
    {
        sceneController = Camera.main.GetComponent<SceneController>();
        spriteResolver = sceneController.getSpriteResolver();
        invScript = sceneController.getInventoryScript();

        keyZoomed = sceneController.getGameObject("Key02Zoomed");
        keyInv = sceneController.getGameObject("Key2Inv");

        keyZoomed.SetActive(false);

        // Hides itself at start, so it takes clicks only after it is set active again.
        gameObject.SetActive(false);
    }

    private void OnMouseDown()
    {
        keyZoomed.transform.position = transform.position;
        keyZoomed.SetActive(true);
        invScript.AddToInventory(keyInv, keyZoomed);
        gameObject.SetActive(false);
    }
}
