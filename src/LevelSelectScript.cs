/*
 * Clicking it calls resetAllColliders(true), hides the panel two parents up and loads LevelScene.
 */
using UnityEngine;

public class LevelSelectScript : MonoBehaviour {
    private GameObject setngsPanel;
	void Start () {
        setngsPanel = transform.parent.parent.gameObject;
	}
	
    private void OnMouseDown() {
        GameController.controller.resetAllColliders(true);
        setngsPanel.SetActive(false); 
        GameController.controller.loadLevel("LevelScene");
    }
}
