/*
 * A sword pickup that registers SwordToInv at Start. Clicking it when no popup is open shows
 * SwordZoomed at its own position, adds it to the inventory and hides the pickup.
 */
using UnityEngine;

public class SwordSelect : MonoBehaviour
{

    private SceneController sceneController;
    private SpriteResolver spriteResolver;
    private GameObject swordZoomed, swordInv;
    private InventoryScript invScript;

    void Start()
    {
        sceneController = Camera.main.GetComponent<SceneController>();
        spriteResolver = sceneController.getSpriteResolver();
        invScript = sceneController.getInventoryScript();
        swordZoomed = sceneController.getGameObject("SwordZoomed");
        swordInv = sceneController.getGameObject("SwordToInv");
        invScript.addInvObject(swordInv);
        swordZoomed.SetActive(false);
    }

    void OnMouseDown()
    {
        // This popup check stops the sword from being taken while another view is open.
        if (!sceneController.isPopupSet())
        {
            swordZoomed.transform.position = this.transform.position;
            swordZoomed.SetActive(true);
            invScript.AddToInventory(swordInv, swordZoomed);
            this.gameObject.SetActive(false);
        }
        
    }
}
