/*
 * Door in the zoomed view that accepts the three monkeys from the inventory. Each click with
 * MonkeyInv1, MonkeyInv2 or MonkeyInv3 selected shows that monkey on the door, removes it from the
 * inventory and raises count. At three the door opens and the level is marked complete.
 * MonkeyLevelManager then swaps its door objects, and this object deactivates.
 */
using UnityEngine;

public class MonkeyLevelDoorManager : MonoBehaviour {

    private SceneController m_sceneController;
    private InventoryScript invScript;
    private GameObject doorOpened;
    private MonkeyLevelManager m_monkeyLevelManager;
    /// <summary>
    /// Number of monkeys placed; the door opens when it reaches exactly 3.
    /// </summary>
    private int count;
	// Use this for initialization
	void Start ()
    {
        m_sceneController = Camera.main.GetComponent<SceneController>();
        m_monkeyLevelManager = m_sceneController.getGameObject("MonkeyLevelManager").GetComponent<MonkeyLevelManager>();
        invScript = m_sceneController.getInventoryScript();
        doorOpened = m_sceneController.getGameObject("DoorZoomedOpened");
        doorOpened.SetActive(false);
        // Door monkeys stay hidden until each one is placed.
        HideAllMonkeysOnDoor();
        count = 0;
	}

    private void OnMouseDown()
    {
        if (invScript.GetSelectedInv() != null)
        {
            switch (invScript.GetSelectedInv().name)
            {
                case "MonkeyInv1":
                    count++;
                    m_sceneController.getGameObject("MonkeyToDoor1").SetActive(true);
                    invScript.RemoveFromInventory(invScript.GetSelectedInv());
                    GameController.controller.playSound("MonkeyPlace");
                    break;
                case "MonkeyInv2":
                    count++;
                    m_sceneController.getGameObject("MonkeyToDoor2").SetActive(true);
                    invScript.RemoveFromInventory(invScript.GetSelectedInv());
                    GameController.controller.playSound("MonkeyPlace");
                    break;
                case "MonkeyInv3":
                    count++;
                    m_sceneController.getGameObject("MonkeyToDoor3").SetActive(true);
                    invScript.RemoveFromInventory(invScript.GetSelectedInv());
                    GameController.controller.playSound("MonkeyPlace");
                    break;
                default:
                    break;
            }
        }
        // Checked on every click, including clicks with nothing selected, though count changes
        // only when a monkey is placed.
        if (count == 3)
        {
            // The placed monkeys are hidden again once the opened door replaces them.
            HideAllMonkeysOnDoor();
            m_sceneController.setLevelComplete();
            doorOpened.SetActive(true);
            m_monkeyLevelManager.DoorSetWithMonkeys();
            gameObject.SetActive(false);
        }
    }

    void HideAllMonkeysOnDoor()
    {
        m_sceneController.getGameObject("MonkeyToDoor1").SetActive(false);
        m_sceneController.getGameObject("MonkeyToDoor2").SetActive(false);
        m_sceneController.getGameObject("MonkeyToDoor3").SetActive(false);
    }
}
