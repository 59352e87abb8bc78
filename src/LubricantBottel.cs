/*
 * Handles the bottle pickup. Start registers the inventory icon and hides both the zoomed view and
 * the bottle itself. A click while no popup is open shows the zoomed copy at the bottle's
 * position, hands both objects to the inventory and hides the bottle.
 */
using UnityEngine;

public class LubricantBottel : MonoBehaviour
{ 

	SceneController sceneController;
    GameObject m_lubricantIvn;
    GameObject m_lubricantZoomed;
	InventoryScript invScript;
	
	// Use this for initialization
	void Start()
	{
		sceneController = Camera.main.GetComponent<SceneController>();
		invScript = sceneController.getInventoryScript();
        m_lubricantZoomed = sceneController.getGameObject("LubricantZoomed");
		m_lubricantIvn = sceneController.getGameObject("Lubricant1");
		invScript.addInvObject(m_lubricantIvn);

		m_lubricantZoomed.SetActive(false);
		gameObject.SetActive(false);
    }

	private void OnMouseDown()
	{
		if (!sceneController.isPopupSet())
		{
            m_lubricantZoomed.transform.position = transform.position;
            m_lubricantZoomed.SetActive(true);
			invScript.AddToInventory(m_lubricantIvn, m_lubricantZoomed);
			gameObject.SetActive(false);
		}
	}
}
