/*
 * Clicking this object toggles the hint panel on and off, starting from hidden since showHint
 * begins false.
 */
using UnityEngine;

public class InventorySelectColorHint : MonoBehaviour {

    private SceneController sceneController;
    private InventoryScript invScript;

    private bool showHint;
    private GameObject m_hintScene;

	// Use this for initialization
	void Start () {
        sceneController = Camera.main.GetComponent<SceneController>();
        invScript = sceneController.getInventoryScript();
        
        m_hintScene = sceneController.getGameObject("HintPannel");
        // The object hides itself in Start; Start runs only once, so later activation by other
        // code leaves it shown.
        gameObject.SetActive(false);    
	}

    private void OnMouseDown()
    {
        showHint = !showHint;
        m_hintScene.SetActive(showHint);
    }
}
