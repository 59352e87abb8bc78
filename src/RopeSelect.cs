/*
 * Picks up the rope when clicked. A zoomed copy appears at its position, the rope item and the
 * copy go to InventoryScript.AddToInventory, and the clicked rope hides.
 */
using UnityEngine;

public class RopeSelect : MonoBehaviour {

    private SceneController sceneController;
    private SpriteResolver spriteResolver;

    private GameObject ropeZooed, ropeInv, colorHintInv;
    private InventoryScript invScript;

    // Use this for initialization
    void Start () {
        sceneController = Camera.main.GetComponent<SceneController>();
        spriteResolver = sceneController.getSpriteResolver();
        invScript = sceneController.getInventoryScript();

        ropeZooed = sceneController.getGameObject("RopeZoomed");
        ropeInv = sceneController.getGameObject("RopeInv");
       

        colorHintInv = sceneController.getGameObject("PanelInventory");
        // Start also registers the colour hint panel and the rope item with the inventory, in that
        // order, before either is picked up.
        invScript.addInvObject(colorHintInv);
        invScript.addInvObject(ropeInv);
       


        ropeZooed.SetActive(false);
    }

    private void OnMouseDown()
    {
        ropeZooed.transform.position = transform.position;
        ropeZooed.SetActive(true);
        invScript.AddToInventory(ropeInv, ropeZooed);
        gameObject.SetActive(false);
    }
}
