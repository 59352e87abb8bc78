/*
 * Swaps a closed box for its opened base and top and shows the weapon inside, with a sound, on the
 * first left click that lands on the box. Start fetches all four objects by name through
 * SceneController and sets up the closed look. Update then casts its own ray on each click rather
 * than using OnMouseDown.
 */
using UnityEngine;

public class AxeInBoxManager : MonoBehaviour {

    private SceneController sceneController;
    private InventoryScript invScript;

    private GameObject m_closedBox, m_weapon, m_opendBoxBase, m_opendboxTop;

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

        m_closedBox = sceneController.getGameObject("Scene20Box01");
        m_opendBoxBase = sceneController.getGameObject("Scene20BoxOpenedFront");
        m_opendboxTop = sceneController.getGameObject("Scene20BoxOpenedBack");
        m_weapon = sceneController.getGameObject("WeaponInBox");
    }

    private void SetScene()
    {
        m_closedBox.SetActive(true);
        m_opendBoxBase.SetActive(false);
        m_opendboxTop.SetActive(false);
        m_weapon.SetActive(false);
    }

	// Update is called once per frame
	void Update () {
		if(Input.GetMouseButtonDown(0))
        {
            m_hit = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.mousePosition), Vector2.zero);
            // After the swap the closed box is inactive, so the raycast no longer hits it and the
            // opening runs only once.
            if(m_hit.collider!=null && m_hit.collider.gameObject == m_closedBox)
            {
                m_closedBox.SetActive(false);
                m_opendBoxBase.SetActive(true);
                m_opendboxTop.SetActive(true);
                m_weapon.SetActive(true);
                GameController.controller.playSound("BoxOpen");
            }
        }
	}
}
