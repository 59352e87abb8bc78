/*
 * Each click on this object toggles the paperhint2 scene between shown and hidden.
 */
using UnityEngine;

public class InventorySelectPaperHint : MonoBehaviour {

    SceneController sceneController;

    InventoryScript invScript;
    bool showHint = false;

    GameObject m_hintScene;
	
	void Start () {
        sceneController = Camera.main.GetComponent<SceneController>();
        invScript = sceneController.getInventoryScript();

        m_hintScene = sceneController.getGameObject("paperhint2");
        // Both the hint and this object start hidden; showHint begins false, so the first click
        // shows the hint.
        m_hintScene.SetActive(showHint);

        gameObject.SetActive(false);
    }

    private void OnMouseDown()
    {
        showHint = !showHint;
        m_hintScene.SetActive(showHint);
    }
}
