/*
 * Picks up the rod inside the box: a click hides it, shows the zoomed rod, and adds WoodenrodeInv
 * to the inventory.
 */
using UnityEngine;

public class WoodenRodScript : MonoBehaviour
{
    private SceneController sceneController;
    private GameObject woodenrodeZoomed;
    private GameObject woodenrodeInv;
    private InventoryScript invScript;

    // Use this for initialization
    void Start()
    {
        sceneController = Camera.main.GetComponent<SceneController>();
        invScript = sceneController.getInventoryScript();
        woodenrodeZoomed = sceneController.getGameObject("WoodenrodeZoomed");
        woodenrodeInv = sceneController.getGameObject("WoodenrodeInv");
        print(woodenrodeZoomed);
    }

    void OnMouseDown() {
        gameObject.SetActive(false);
        woodenrodeZoomed.SetActive(true);
        invScript.AddToInventory(woodenrodeInv, woodenrodeZoomed);
    }
}
