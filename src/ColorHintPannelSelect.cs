/*
 * Picks up the colour hint panel when clicked. A highlighted copy appears where the panel was,
 * both objects go to InventoryScript.AddToInventory, and the panel itself is hidden.
 */
using UnityEngine;

public class ColorHintPannelSelect : MonoBehaviour {

    private SceneController sceneController;
    private GameObject colorHintZoomed, colorHintInv;
    private InventoryScript invScript;

	// Use this for initialization
	void Start () {
        sceneController = Camera.main.GetComponent<SceneController>();
        invScript = sceneController.getInventoryScript();

        colorHintZoomed = sceneController.getGameObject("PanelInventoryGlow");
        colorHintInv = sceneController.getGameObject("PanelInventory");
        // The highlighted copy stays hidden until the pickup click.
        colorHintZoomed.SetActive(false);
    }
    private void OnMouseDown()
    {
        colorHintZoomed.transform.position = transform.position;
        colorHintZoomed.SetActive(true);
        invScript.AddToInventory(colorHintInv, colorHintZoomed);
        gameObject.SetActive(false);
    }
}
