/*
 * Controls the bottle that hides the key. Start hides the open cap and the key, and
 * ColoreCodeManager calls ColorPaternSolved once the colour grid matches. That call swaps the
 * closed cap for the open one, reveals the key and plays a sound.
 */
using UnityEngine;

public class ColorBottleManager : MonoBehaviour {

    private SceneController sceneController;
    private InventoryScript invScript;

    private GameObject m_bottleFront, m_bottleClosedCap, m_bottleOpenCap;
    private GameObject m_key;

    private RaycastHit2D m_hit;

	// Use this for initialization
	void Start () {
        AddReferance();
        SetScene();
    }

    private void AddReferance()
    {
        sceneController = Camera.main.GetComponent<SceneController>();
        invScript = sceneController.getInventoryScript();

        m_bottleClosedCap = sceneController.getGameObject("BottleTop01");
        m_bottleOpenCap = sceneController.getGameObject("BottleTop02");
        m_bottleFront = sceneController.getGameObject("BottleFront");
        m_key = sceneController.getGameObject("S20keyInBottle");
    }

    private void SetScene()
    {
        m_bottleOpenCap.SetActive(false);
        m_key.SetActive(false);
    }

    public void ColorPaternSolved()
    {
        // Turning off the bottle front's collider stops further clicks on it once it is open.
        m_bottleFront.GetComponent<Collider2D>().enabled = false;
        m_bottleClosedCap.SetActive(false);
        m_bottleOpenCap.SetActive(true);
        m_key.SetActive(true);
        GameController.controller.playSound("SymbolClueFound");
    }
}
