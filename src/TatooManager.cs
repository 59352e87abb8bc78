/*
 * Handles the zoomed tattoo view, where using the weapon item on the dark tattoo lights it up.
 * Start fetches the zoomed and main-scene tattoo pairs by name and shows the dark zoomed one.
 * Update raycasts on each left click. When the ray hits the dark tattoo with "Weapon1Inv"
 * selected, it spends the weapon, swaps dark for bright in both views and plays a sound.
 */
using UnityEngine;

public class TatooManager : MonoBehaviour {

    private SceneController sceneController;
    private InventoryScript invScript;

    private RaycastHit2D m_hit;

    private GameObject m_darkTatoo, m_brightTatoo;
    private GameObject m_colorHint, m_colorHintPannel;

    private GameObject colorHintZoomed, colorHintInv;
    private GameObject m_darkTatooOnMainScene, m_brightTatooOnMainScene;

    // Use this for initialization
    void Start () {
        AddReferance();
        SetScene();
    }

    private void AddReferance()
    {
        sceneController = Camera.main.GetComponent<SceneController>();
        invScript = sceneController.getInventoryScript();

        m_darkTatoo = sceneController.getGameObject("TattooZoomed1");
        m_brightTatoo = sceneController.getGameObject("TattooZoomed2");
        colorHintZoomed = sceneController.getGameObject("PanelInventoryGlow");
        colorHintInv = sceneController.getGameObject("PanelInventory");

        m_darkTatooOnMainScene = sceneController.getGameObject("Tattoo1");
        m_brightTatooOnMainScene = sceneController.getGameObject("Tattoo2");
    }

    private void SetScene()
    {
        m_darkTatoo.SetActive(true);
        m_brightTatoo.SetActive(false);
    }

	// Update is called once per frame
	void Update () {
		if(Input.GetMouseButtonDown(0))
        {
            m_hit = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.mousePosition), Vector2.zero);
            if(m_hit.collider!=null)
            {
                print(m_hit.collider.name);
                // The name check on the selected item means any other item, or none, leaves the
                // tattoo unchanged.
                if(m_hit.collider.gameObject == m_darkTatoo && invScript.GetSelectedInv() != null && invScript.GetSelectedInv().name == "Weapon1Inv")
                {
                    invScript.RemoveFromInventory(invScript.GetSelectedInv());
                    // Hiding the dark tattoo takes it out of later raycasts, so the swap and the
                    // weapon removal happen only once.
                    m_darkTatoo.SetActive(false);
                    m_brightTatoo.SetActive(true);
                    m_darkTatooOnMainScene.SetActive(false);
                    m_brightTatooOnMainScene.SetActive(true);
                    GameController.controller.playSound("EgyptianLightAndMove");
                }
            }
        }
	}
}
