/*
 * Starts hidden; clicking it toggles its own selection in the scene's InventoryScript and shows or
 * hides its matching hint popup.
 */
using UnityEngine;

public class InventoryZoomSelectScript : MonoBehaviour {

    private SceneController sceneController;
    private InventoryScript invScript;

    void Start() {
        sceneController = Camera.main.GetComponent<SceneController>();
        invScript = sceneController.getInventoryScript();
        gameObject.SetActive(false);
    }
    void OnMouseDown() {
        invScript.SetSelectedInv(gameObject, true);
    }
}
