/*
 * Runs a clock puzzle in which four clickable buttons each turn one of two needles by 6 degrees
 * and keep a step counter for that needle. Start first looks up the needles, buttons, opened
 * clock, key and hint item through SceneController, then sets the starting state. Update reacts to
 * clicks only while m_state is BUTTON. Once the PaperHintInv object is active in the hierarchy,
 * every click is followed by CheckTime. A matching pair of counters consumes the hint, reveals the
 * opened clock and key, and switches to NONE, which ends all input.
 */
using UnityEngine;

public class ClockManager : MonoBehaviour {

    enum State { BUTTON, NONE }
    /// <summary>
    /// Only BUTTON is handled in Update, so setting NONE after the solve makes the clock ignore all
    /// further clicks.
    /// </summary>
    State m_state;

    SceneController sceneController;
    InventoryScript invScript;

    GameObject m_needleSmall;
    GameObject m_needleBig;
    GameObject m_pressedButton;
    GameObject m_opendClock;
    GameObject m_paperHintInv;

    GameObject m_buttonSS;
    GameObject m_buttonSF;
    GameObject m_buttonLS;
    GameObject m_buttonLF;
    GameObject m_key;

    RaycastHit2D m_hit;
    Vector3 m_angles;

    /// <summary>
    /// Step counters for the two needles. They follow clicks, not the needles' actual rotation, and
    /// the wrap checks in Update keep them within 0..60.
    /// </summary>
    int m_timeSmall;
    int m_timeBig;

    private void Start()
    {
        AddReference();
        SetScene();
    }
    void AddReference()
    {
        sceneController = Camera.main.GetComponent<SceneController>();
        invScript = sceneController.getInventoryScript();
        
        m_needleSmall = sceneController.getGameObject("needle02");
        m_needleBig = sceneController.getGameObject("needle01");
        m_pressedButton = sceneController.getGameObject("button");
        m_opendClock = sceneController.getGameObject("ClockOpening");
        m_key = sceneController.getGameObject("Key02");

        m_buttonSS = sceneController.getGameObject("RightButton1");
        m_buttonSF = sceneController.getGameObject("RightButton2");
        m_buttonLS = sceneController.getGameObject("LeftButton1");
        m_buttonLF = sceneController.getGameObject("LeftButton2");

        m_paperHintInv = sceneController.getGameObject("PaperHintInv");
    }
    void SetScene()
    {
        m_state = State.BUTTON;

        m_timeSmall = 0;
        // The big counter starts at 15 and the small one at 0. Changing either start value shifts
        // which needle positions CheckTime accepts.
        m_timeBig = 15;

        m_opendClock.SetActive(false);
        m_pressedButton.SetActive(false);
    }
    
    private void Update()
    {
        switch (m_state)
        {
            case State.BUTTON:

                if (Input.GetMouseButtonDown(0))
                {
                    // A zero-length 2D raycast at the cursor's world point returns the collider
                    // under the click, or a hit with a null collider when there is none.
                    m_hit = Physics2D.Raycast((Vector2)Camera.main.ScreenToWorldPoint(Input.mousePosition), Vector2.zero);

                    if (m_hit.collider != null)
                    {
                        if (m_hit.collider.gameObject == m_buttonSS)
                        {
                            GameController.controller.playSound("Timer");
                            print("hit");
                            m_angles = m_needleSmall.transform.rotation.eulerAngles;
                            // One step is 6 degrees, so 60 clicks make a full turn and bring the
                            // counter back around.
                            m_angles.z -= 6;

                           

                            // The wrap happens before the increment, so going forward from 60
                            // gives 0 and then 1. Forward steps therefore yield values 1..60.
                            if (m_timeSmall == 60)
                            {

                                m_timeSmall = 0;
                            }

                            m_timeSmall++;

                            m_needleSmall.transform.rotation = Quaternion.Euler(m_angles);
                        }
                        else if (m_hit.collider.gameObject == m_buttonSF)
                        {
                            GameController.controller.playSound("Timer");
                            m_angles = m_needleSmall.transform.rotation.eulerAngles;
                            m_angles.z += 6;

                            // The wrap happens before the decrement. For example, one backward
                            // click from the start goes 0 to 60 to 59, so backward steps yield
                            // 0..59.
                            if (m_timeSmall == 0)
                            {
                                
                                m_timeSmall = 60;
                            }

                            m_timeSmall--;


                            m_needleSmall.transform.rotation = Quaternion.Euler(m_angles);
                        }
                        else if (m_hit.collider.gameObject == m_buttonLS)
                        {
                            GameController.controller.playSound("Timer");
                            m_angles = m_needleBig.transform.rotation.eulerAngles;
                            m_angles.z -= 6;

                            if (m_timeBig == 60)
                            {

                                m_timeBig = 0;
                            }

                            m_timeBig++;
                            m_needleBig.transform.rotation = Quaternion.Euler(m_angles);
                        }
                        else if (m_hit.collider.gameObject == m_buttonLF)
                        {
                            GameController.controller.playSound("Timer");
                            m_angles = m_needleBig.transform.rotation.eulerAngles;
                            m_angles.z += 6;

                            if (m_timeBig == 0)
                            {

                                m_timeBig = 60;
                            }

                            m_timeBig--;

                            m_needleBig.transform.rotation = Quaternion.Euler(m_angles);
                        }

                        // The target is tested only while the hint item is active. The test also
                        // runs after a hit on any collider, not just the four buttons.
                        if(m_paperHintInv.activeInHierarchy)
                        {
                            CheckTime();
                        }
                    }
                }



                break;
        }
    }

    /// <summary>
    /// Succeeds only when the small counter is 52 and the big counter is 17. It prints both values
    /// on every call.
    /// </summary>
    private void CheckTime()
    {
        print("Timer Small = " + m_timeSmall);
        print("Timer Big = " + m_timeBig);
        if (m_timeSmall == 52 && m_timeBig == 17)
        {
            // Deselects the hint before removing it from the inventory. The opened clock and key
            // are then shown, and the NONE state stops further input.
            invScript.SetSelectedInv(m_paperHintInv, false);
            invScript.RemoveFromInventory(m_paperHintInv);

            m_opendClock.SetActive(true);
            m_key.SetActive(true);
            m_state = State.NONE;

            GameController.controller.playSound("BoxOpen");
        }
    }

}
