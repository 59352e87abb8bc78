/*
 * On start, hides its own sprite and plays the fire music. A click with no popup open hides Fire1,
 * shows this sprite, adds fire1Inv to the inventory and stops the music.
 */
using UnityEngine;

public class fireZoomed : MonoBehaviour
{
    private SceneController sceneController;
    private SpriteResolver spriteResolver;
    private GameObject keyInv;
    private InventoryScript invScript;
    private SpriteRenderer sprt;
    private GameObject fire1;

    void Start()
    {
        sceneController = Camera.main.GetComponent<SceneController>();
        spriteResolver = sceneController.getSpriteResolver();
        invScript = sceneController.getInventoryScript();
        keyInv = sceneController.getGameObject("fire1Inv");
        fire1 = sceneController.getGameObject("Fire1");
        sprt = gameObject.GetComponent<SpriteRenderer>();
        sprt.enabled = false;

        // fire1Inv is registered with the inventory on start, before any click adds it.
        invScript.addInvObject(keyInv);
        GameController.controller.playMusic("Fire");
    }
    void OnMouseDown()
    {
        if (!sceneController.isPopupSet())
        {
            fire1.SetActive(false);
            sprt.enabled = true;
            // Disabling the collider means the item is collected only once.
            gameObject.GetComponent<BoxCollider2D>().enabled = false;
            invScript.AddToInventory(keyInv, gameObject);
            GameController.controller.stopMusic();
        }
    }
}
