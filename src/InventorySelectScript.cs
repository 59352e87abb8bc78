/*
 * Clicking this object toggles its selection in the scene's InventoryScript, without showing or
 * hiding any hint popup.
 */
using UnityEngine;


public class InventorySelectScript : MonoBehaviour {

    private SceneController sceneController;
    private InventoryScript invScript;

    void Start() {
        sceneController = Camera.main.GetComponent<SceneController>();
        invScript = sceneController.getInventoryScript();
    }

    void OnMouseDown() { 
        invScript.SetSelectedInv(gameObject, false);
    }
}
