/*
 * Deactivates itself on start; once shown again, each click adds Ring2ndInv to the inventory,
 * passing this object along.
 */
using UnityEngine;

public class S21Ring2Zoomed : MonoBehaviour
{
    private SceneController sceneController;
    private SpriteResolver spriteResolver;
    private GameObject keyInv;
    private InventoryScript invScript;

    void Start()
    {
        sceneController = Camera.main.GetComponent<SceneController>();
        spriteResolver = sceneController.getSpriteResolver();
        invScript = sceneController.getInventoryScript();
        keyInv = sceneController.getGameObject("Ring2ndInv");
        this.gameObject.SetActive(false);
    }
    void OnMouseDown()
    {
        invScript.AddToInventory(keyInv, gameObject);
    }
}
