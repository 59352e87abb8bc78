/*
 * Runs a treasure box held by four locks. Start shows every lock closed, along with the box top
 * and tied chain. Clicking a lock while the selected inventory item is one of four key names swaps
 * that lock for its open sprite and consumes the key. The fourth opening hides the box top and
 * tied chain and reveals the released chain and key01.
 */
using UnityEngine;

public class TreasureBoxManager : MonoBehaviour {

    SceneController sceneController;
    InventoryScript invScript;

    /// <summary>
    /// Paired by index: m_openLock[i] is the open version of m_lock[i]. Both arrays need at least
    /// four entries.
    /// </summary>
    public GameObject[] m_lock;
    public GameObject[] m_openLock;

    GameObject m_boxTop;
    GameObject m_tiedChain;
    GameObject m_relesedChain;
    GameObject m_key;
    RaycastHit2D m_hit;

    /// <summary>
    /// Counts unlocked locks. Each lock is hidden once opened, so its collider cannot be hit again
    /// and the count reaches exactly 4.
    /// </summary>
    int m_count;

    private void Start()
    {
        AddReference();
        SetScene();

    }

    void AddReference()
    {
        sceneController = Camera.main.GetComponent<SceneController>();
        invScript = sceneController.getInventoryScript();

        m_boxTop = sceneController.getGameObject("BoxTop");
        m_tiedChain = sceneController.getGameObject("TiedChain");
        m_relesedChain = sceneController.getGameObject("Chain");
        m_key = sceneController.getGameObject("key01");
    }

    void SetScene()
    {
        m_count = 0;
        for (int i = 0; i < 4; i++)
        {
            m_lock[i].SetActive(true);
            m_openLock[i].SetActive(false);
        }
        m_boxTop.SetActive(true);
        m_tiedChain.SetActive(true);
        m_relesedChain.SetActive(false);
    }

    private void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            // A zero-length 2D raycast at the cursor returns the collider under the click.
            m_hit = Physics2D.Raycast((Vector2)Camera.main.ScreenToWorldPoint(Input.mousePosition), Vector2.zero);

            if (m_hit.collider != null)
            {
                for (int i = 0; i < 4; i++)
                {
                    if (m_hit.collider.gameObject == m_lock[i])
                    {
                        for (int j = 0; j < 4; j++)
                        {
                            if (invScript.GetSelectedInv() != null)
                            {
                                
                                // Any of the four key names opens any lock. The names are compared
                                // exactly, including their differing capitalization.
                                if (invScript.GetSelectedInv().name == "Key2Inv" || invScript.GetSelectedInv().name == "key3Inv"
                                    || invScript.GetSelectedInv().name == "Key4Inv" || invScript.GetSelectedInv().name == "key5Inv")
                                {
                                    GameController.controller.playSound("Chaindrop");
                                    m_count++;
                                    m_lock[i].SetActive(false);
                                    m_openLock[i].SetActive(true);

                                    // The used key is removed right away, so the next lock needs
                                    // another selected key.
                                    invScript.RemoveFromInventory(invScript.GetSelectedInv());
                                    if(m_count == 4)
                                    {
                                        AllLocksUnlocked();
                                    }
                                    // Leaves the inner loop after one lock is opened, so a single
                                    // click consumes at most one key.
                                    break;
                                }

                               
                            }
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Called once, when the fourth lock opens, to swap the chained box for the freed chain and
    /// reveal the key.
    /// </summary>
    void AllLocksUnlocked()
    {
        m_boxTop.SetActive(false);
        m_tiedChain.SetActive(false);
        m_relesedChain.SetActive(true);
        m_key.SetActive(true);
        GameController.controller.playSound("Chaindrop");
    }

}
