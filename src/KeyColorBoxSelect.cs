/*
 * Picks up the key when clicked. A zoomed copy moves to the key's position and is shown, then the
 * "S20keyInv" item and that copy go to InventoryScript.AddToInventory, and the clicked key hides.
 * Start keeps the copy hidden until the click.
 */
using UnityEngine;

public class KeyColorBoxSelect : MonoBehaviour {

    private SceneController sceneController;
    private SpriteResolver spriteResolver;

    private GameObject keyZoomed, keyInv;
    private InventoryScript invScript;

    // Use this for initialization
    void Start () {
        sceneController = Camera.main.GetComponent<SceneController>();
        spriteResolver = sceneController.getSpriteResolver();
        invScript = sceneController.getInventoryScript();

        keyZoomed = sceneController.getGameObject("KeyToZoom");
        keyInv = sceneController.getGameObject("S20keyInv");
        keyZoomed.SetActive(false);
    }

    private void OnMouseDown()
    {
        keyZoomed.transform.position = transform.position;
        keyZoomed.SetActive(true);
        invScript.AddToInventory(keyInv, keyZoomed);
        gameObject.SetActive(false);
    }
}
