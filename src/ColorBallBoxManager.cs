/*
 * Lets the player cut open a box: clicking BoxZoomed while the selected inventory item is named
 * SwordToInv shows BoxCut and Gems and consumes that item. Start looks up the objects and hides
 * the opened box first.
 */
using UnityEngine;

public class ColorBallBoxManager : MonoBehaviour {

    SceneController sceneController;
    InventoryScript invScript;

    GameObject m_boxClosed;
    GameObject m_boxOpen;
    GameObject m_gems;

    RaycastHit2D m_hit;

    private void Start()
    {
        AddReference();
        SetScene();
    }

    void AddReference()
    {
        sceneController = Camera.main.GetComponent<SceneController>();
        invScript = sceneController.getInventoryScript();

        m_boxClosed = sceneController.getGameObject("BoxZoomed");
        m_boxOpen = sceneController.getGameObject("BoxCut");
        m_gems = sceneController.getGameObject("Gems");

    }
    void SetScene()
    {
        m_boxOpen.SetActive(false);
    }

    private void Update()
    {
       if(Input.GetMouseButtonDown(0))
        {
            // A zero-length 2D raycast at the cursor returns the collider under the click.
            m_hit = Physics2D.Raycast((Vector2)Camera.main.ScreenToWorldPoint(Input.mousePosition), Vector2.zero);

            if(m_hit.collider != null)
            {
                // The item name is compared exactly, and the null check keeps an empty selection
                // from throwing.
                if(m_hit.collider.gameObject == m_boxClosed && invScript.GetSelectedInv() != null && invScript.GetSelectedInv().name == "SwordToInv")
                {
                    // Disabling the closed box's collider means the cut can happen only once.
                    m_boxClosed.GetComponent<Collider2D>().enabled = false;
                    m_boxOpen.SetActive(true);
                    m_gems.SetActive(true);
                    invScript.RemoveFromInventory(invScript.GetSelectedInv());

                    GameController.controller.playSound("KnifeCut");
                }
            }
        }
    }

}
