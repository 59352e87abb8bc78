/*
 * Level controller for the monkey scene. It sets up the background, popups and alternate sprites,
 * slides the tattoo box aside to reveal the first monkey, and controls when the ball-puzzle popup
 * can be opened. Monkey pickups call BlockAllPopups, ArrangeBall calls BallPuzzelCompleted, and
 * the door manager calls DoorSetWithMonkeys. Together, blockVr and ballPuzzelSolved decide when
 * the ball-puzzle collider may be turned back on.
 */
using UnityEngine;
using System.Collections;

public class MonkeyLevelManager : MonoBehaviour {

    private SceneController m_sceneController;
    private RaycastHit2D m_hit;
    private Collider2D ballpopupCol;
    /// <summary>
    /// Number of pickup blocks still pending; the popup collider returns only when this drops to 0.
    /// </summary>
    private int blockVr;
    private bool ballPuzzelSolved;

    /// <summary>
    /// Pairs of scene object name and alternate sprite name, passed to
    /// SceneController.setSceneDiffSprites.
    /// </summary>
    string[,] diffTextureArr = { { "bg", "S15Bg"}, { "box01", "S15Box1"},
                                 { "box02", "S15Box02"},{ "dooropened", "Dooropened"}, { "monkeytattoo032", "monkeytattoo32"}, { "monkeytattoo011", "monkeytattoo11"},
                                 { "monkeyZoomedInScene1", "monkeyInScene1"},{ "monkeyZoomedInScene2", "monkeyInScene2"}, { "monkeyZoomedInScene3", "monkeyInScene3" },
                                 { "BG02", "S15puzzleBg"}, { "bluebutton01", "bluebutton1"}, { "bluebutton02", "bluebutton2"}, { "GreenButton01", "GreenButton1"}, { "GreenButton02", "GreenButton2"},
                                 { "redbutton01", "redbutton1"}, { "redbutton02", "redbutton2"}, { "violetbutton01", "violetbutton1"}, { "violetbutton02", "violetbutton2"},
                                 { "yellowbutton01","yellowbutton1"}, { "yellowbutton02","yellowbutton2"}};

    // Use this for initialization
    void Start ()
    {
        m_sceneController = Camera.main.GetComponent<SceneController>();
        m_sceneController.setBg("bg");
        m_sceneController.getGameObject("dooropened").SetActive(false);
        // The first monkey cannot be clicked until the tattoo box has slid away;
        // TweenMonkeyTatooBoxComplete turns its collider back on.
        m_sceneController.getGameObject("monkeyInScene1").GetComponent<Collider2D>().enabled = false;
        m_sceneController.addPopups(new string[]{ "DoorZoomed" , "BG02" });
        // Cached because BlockAllPopups, waitForInv and BallPuzzelCompleted all toggle this
        // collider.
        ballpopupCol = m_sceneController.getGameObject("box02").GetComponent<Collider2D>();
        m_sceneController.setSceneDiffSprites(diffTextureArr);
    }

    // Update is called once per frame
    void Update ()
    {
        if (Input.GetMouseButtonDown(0))
        {

            m_hit = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.mousePosition), Vector2.zero);
            // Clicks are ignored while any popup is open.
            if (m_hit.collider != null && !m_sceneController.isPopupSet())
            {
                switch (m_hit.collider.name)
                {
                    case "monkeytattoo011":
                        //monkeytattoo01/monkeytattooBoxNextPos
                        TweenMonkeyTatooBox();
                        break;
                    default:
                        break;
                }
            }
        }
    }

    void TweenMonkeyTatooBox()
    {
        // Disabled first so the box can slide only once.
        m_sceneController.getGameObject("monkeytattoo011").GetComponent<Collider2D>().enabled = false;
        float oldBoxPosX, newBoxPosX;
        oldBoxPosX = m_sceneController.getGameObject("monkeytattoo011").transform.position.x;
        newBoxPosX = m_sceneController.getGameObject("monkeytattooBoxNextPos").transform.position.x;

        // iTween animates a float from the box's x to the marker's x over 0.3 s. It calls the two
        // methods below by name on this object, so their names must match these strings.
        iTween.ValueTo(gameObject, iTween.Hash("from", oldBoxPosX, "to", newBoxPosX, "time", 0.3f, "onupdate", "TweenMonkeyTatooBoxUpdate", "oncomplete", "TweenMonkeyTatooBoxComplete"));
        GameController.controller.playSound("MoveBox");

    }

    /// <summary>
    /// Applies only the tweened x and keeps y and z.
    /// </summary>
    void TweenMonkeyTatooBoxUpdate(float value)
    {
        Vector3 temp = m_sceneController.getGameObject("monkeytattoo011").transform.position;
        temp.x = value;
        m_sceneController.getGameObject("monkeytattoo011").transform.position = temp;
    }

    void TweenMonkeyTatooBoxComplete()
    {
        m_sceneController.getGameObject("monkeyInScene1").GetComponent<Collider2D>().enabled = true;
    }
    public void BallPuzzelCompleted()
    {
        GameController.controller.playSound("StoneHighlight");
        m_sceneController.getGameObject("pyrumidonbox").SetActive(false);
        // Turning off this collider and setting ballPuzzelSolved stop waitForInv from turning the
        // popup back on.
        m_sceneController.getGameObject("box02").GetComponent<Collider2D>().enabled = false;
        ballPuzzelSolved = true;
        m_sceneController.getGameObject("monkeyInScene2").SetActive(true);
    }

    public void DoorSetWithMonkeys()
    {
        m_sceneController.getGameObject("DoorClosed").SetActive(false);
        m_sceneController.getGameObject("dooropened").SetActive(true);
    }

    public void BlockAllPopups()
    {
        // Each call starts its own four-second timer. Example: pickups at 0 s and 1 s raise
        // blockVr to 2. The timer ending at 4 s drops it to 1 and leaves the collider off; the one
        // ending at 5 s drops it to 0 and turns the collider back on.
        ballpopupCol.enabled = false;
        StartCoroutine(waitForInv());
        blockVr++;
    }

    IEnumerator waitForInv()
    {
        yield return new WaitForSeconds(4);
        blockVr--;
        if (blockVr == 0 && !ballPuzzelSolved)
        {
            ballpopupCol.enabled = true;
        }
        
    }
}
