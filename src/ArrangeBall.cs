/*
 * Runs a five-gem sliding puzzle in which each colored button moves its gem one waypoint along
 * that color's path, and the puzzle is solved when every gem reaches the last waypoint of its
 * path. Update waits in INPUT for a click. SelectPath checks the step and switches to MOVE, and
 * Update then slides the gem and returns to INPUT when it arrives. The m_isOcupied flags on
 * WavePoint components are the shared state that decides whether a step is blocked. Each button
 * has a released 02 object and a pressed 01 object, and the two are swapped while a gem moves.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class ArrangeBall : MonoBehaviour
{
    /// <summary>
    /// Update acts only on INPUT and MOVE; in any other state it does nothing each frame.
    /// </summary>
    private enum States { IDLE, INPUT, MOVE, STUCK, COUNT };
    private States m_state;
  
    /// <summary>
    /// Waypoint lists for each gem, assigned in the inspector. Element 0 is the start and the last
    /// element is the destination. The blue, green, red, violet, yellow order matches m_ball and
    /// m_pathIndex.
    /// </summary>
    public Transform[]          m_bluePath;
    public Transform[]          m_greenPath;
    public Transform[]          m_redPath;
    public Transform[]          m_voiletPath;
    public Transform[]          m_yellowPath;
    private Transform[]         m_path;


    private GameObject[]        m_ball;
    public PathIndicator        m_pathIndicator;
    private Transform           m_currentWavePoint;
    private Transform           m_nextWavePoint;
    /// <summary>
    /// Current waypoint index of each gem, indexed like m_ball; every entry is 0 after a reset.
    /// </summary>
    private int[]               m_pathIndex;

    private int                 m_size;
    private int                 m_itemIndex;
    private float               m_moveSpeed;
    private RaycastHit2D        m_hit;
    private float               m_distanceSq;
    /// <summary>
    /// Number of gems whose last step reached the end of their path; the puzzle ends when it
    /// reaches m_size.
    /// </summary>
    private int                 m_itemReachedDesti;
    private float               m_screenH;
    private float               m_screenW;
    /// <summary>
    /// Names of the pressed and released objects of the last clicked button, kept so MOVE can
    /// restore that button when the gem arrives.
    /// </summary>
    private string              m_buttonPressed;
    private string              m_buttonReleased;
    //buttons
    private SceneController     m_sceneController;
    private MonkeyLevelManager  m_monkeyLevelManager;
    private GameObject          m_stuckText;
    private GameObject          m_resetButton;
	// Use this for initialization
	void Start ()
    {
        // Must match the five gems, the five paths and the index arguments 0 to 4 that Update
        // passes to SelectPath.
        m_size = 5;
        m_sceneController = Camera.main.GetComponent<SceneController>();
        m_monkeyLevelManager = m_sceneController.getGameObject("MonkeyLevelManager").GetComponent<MonkeyLevelManager>();
        m_stuckText = m_sceneController.getGameObject("Stuck");
        m_resetButton = m_sceneController.getGameObject("00002");
        // InitializeBall must run before ResetBallPuzzel, which places each gem from m_ball.
        // m_pathIndex must be allocated before ResetPathIndex writes into it.
        InitializeBall();
        SetScene();
        m_pathIndex = new int[m_size];
        m_state = States.INPUT;
        for (int iter = 0; iter < m_size; iter++)
        {
            m_pathIndex[iter] = 0;
        }
        ResetBallPuzzel();
        m_moveSpeed = 2.0f;
        m_screenH = Screen.height;
        m_screenW = Screen.width;
    }
    //Ball puzzel calcualtion done here;
    #region Mechanism
    // Update is called once per frame
    void Update ()
    {
        switch (m_state)
        {
            case States.INPUT:
                if (Input.GetMouseButtonDown(0))
                {
                    // A ray with zero direction, cast from the clicked world point, returns the 2D
                    // collider under the cursor, if there is one.
                    m_hit = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.mousePosition), Vector2.zero);
                    if (m_hit.collider != null)
                    {
                        switch (m_hit.collider.name)
                        {
                            case "bluebutton02": m_buttonReleased = "bluebutton02"; m_buttonPressed = "bluebutton01";  SelectPath(m_bluePath,0); break;
                            case "GreenButton02": m_buttonReleased = "GreenButton02"; m_buttonPressed = "GreenButton01";  SelectPath(m_greenPath, 1); break;
                            case "redbutton02": m_buttonReleased = "redbutton02";  m_buttonPressed = "redbutton01"; SelectPath(m_redPath, 2); break;
                            case "violetbutton02": m_buttonReleased = "violetbutton02";  m_buttonPressed = "violetbutton01"; SelectPath(m_voiletPath, 3); break;
                            case "yellowbutton02": m_buttonReleased = "yellowbutton02";  m_buttonPressed = "yellowbutton01"; SelectPath(m_yellowPath, 4); break;
                            // The reset button returns all gems to their starts whenever the
                            // puzzle is in INPUT.
                            case "00002": ResetBallPuzzel(); break;

                        }
                    }
                   
                }
                break;
            case States.MOVE:
                // Moves at m_moveSpeed units per second. At 60 frames per second that is about
                // 0.033 units per frame, and MoveTowards never overshoots the waypoint.
                m_ball[m_itemIndex].transform.position = Vector3.MoveTowards(m_ball[m_itemIndex].transform.position, m_nextWavePoint.transform.position, Time.deltaTime * m_moveSpeed);
                m_distanceSq = (m_ball[m_itemIndex].transform.position - m_nextWavePoint.transform.position).sqrMagnitude;
                // A squared distance of 0.0001 is a distance of 0.01, which is close enough to
                // snap exactly onto the waypoint.
                if (m_distanceSq < 0.0001f)
                {
                    m_ball[m_itemIndex].transform.position = m_nextWavePoint.transform.position;
                    m_pathIndicator.ShowPath(m_path, m_pathIndex[m_itemIndex], m_itemIndex);
                    ButtonOffOn(m_buttonPressed, m_buttonReleased);
                    // Occupancy moves from the old waypoint to the new one only on arrival. No
                    // click is read while in MOVE, so no step is judged against a move that has
                    // not finished.
                    m_currentWavePoint.GetComponent<WavePoint>().m_isOcupied = false;
                    m_nextWavePoint.GetComponent<WavePoint>().m_isOcupied = true;
                   
                    m_state = States.INPUT;
                }
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Hides the stuck message four seconds after it appears. SelectPath stops any earlier run
    /// first, so a repeated blocked press restarts the full delay.
    /// </summary>
    IEnumerator RemoveStuckText()
    {
        yield return new WaitForSeconds(4);
        m_stuckText.SetActive(false);
    }


    //Path selection
    void SelectPath(Transform[] path, int itemIndex)
    {
        GameController.controller.playSound("ButtonClick");
        m_path = path;
        m_itemIndex = itemIndex;
        //old point
        m_currentWavePoint = path[m_pathIndex[m_itemIndex]];
        m_pathIndex[m_itemIndex]++;
        m_nextWavePoint = path[m_pathIndex[m_itemIndex]];
        // At the last index, unless that waypoint is taken, the button's collider is disabled, so
        // the gem can never be stepped past the end of its array.
        if (m_pathIndex[m_itemIndex] == (path.Length - 1) && !m_nextWavePoint.GetComponent<WavePoint>().m_isOcupied)
        {
            m_sceneController.getGameObject(m_buttonReleased).GetComponent<Collider2D>().enabled = false;
            // Counted at the click rather than on arrival, so the completion calls below run while
            // the last gem is only starting its slide. Example: on a path of 4 waypoints, the
            // third press moves the index from 2 to 3, the last one.
            m_itemReachedDesti++;
            if (m_itemReachedDesti >= m_size)
            {
                m_monkeyLevelManager.BallPuzzelCompleted();
                m_sceneController.getInventoryScript().gameObject.SetActive(true);
                m_sceneController.hideCurrentPopup();
            }
        }
        // Shows the pressed image for the clicked button; arrival in MOVE, or the blocked branch
        // below, swaps it back.
        ButtonOffOn(m_buttonReleased, m_buttonPressed);
        if (m_nextWavePoint.GetComponent<WavePoint>().m_isOcupied)
        {
            // Blocked step: show the message, restore the released button and undo the index
            // increment. The state stays INPUT so the player can move another gem.
            m_stuckText.SetActive(true);
            StopAllCoroutines();
            StartCoroutine(RemoveStuckText());
            ButtonOffOn(m_buttonPressed, m_buttonReleased);
            m_pathIndex[m_itemIndex]--;
            return;
        }
        m_state = States.MOVE;
        m_stuckText.SetActive(false);
    }

    #endregion
    #region Scene Related
    //Buttons
    void ButtonOffOn(string buttonOffName, string buttonOnName)
    {
        
        print("buttonOffName: "+buttonOffName+" : "+buttonOnName);
        // Both names must resolve through the scene controller; the first object is hidden and the
        // second is shown.
        m_sceneController.getGameObject(buttonOffName).SetActive(false);
        m_sceneController.getGameObject(buttonOnName).SetActive(true);
    }
    //Ball
    void InitializeBall()
    {
        // The order here fixes each gem's index: 0 blue, 1 green, 2 red, 3 violet, 4 yellow.
        m_ball = new GameObject[5];
        m_ball[0] = m_sceneController.getGameObject("bluegem");
        m_ball[1] = m_sceneController.getGameObject("greengem");
        m_ball[2] = m_sceneController.getGameObject("redgem");
        m_ball[3] = m_sceneController.getGameObject("violetgem");
        m_ball[4] = m_sceneController.getGameObject("yellowgem");
    }
    #endregion
    #region Reset Ball Puzzle
    void SetScene()
    {
        // Every button starts in its released 02 state, which is the clickable one.
        ButtonOffOn("bluebutton01", "bluebutton02");
        ButtonOffOn("GreenButton01", "GreenButton02");
        ButtonOffOn("redbutton01", "redbutton02");
        ButtonOffOn("violetbutton01", "violetbutton02");
        ButtonOffOn("yellowbutton01", "yellowbutton02");

    }
    void ResetBallPuzzel()
    {
        // Returns every gem, counter, button and occupancy flag to the start state; it runs from
        // Start and from the reset button.
        m_itemReachedDesti = 0;
        ResetPathIndex();
        ResetButtons();
        // Each path is cleared before SetOcupied marks the starts. If paths share waypoint
        // objects, a later clear therefore cannot undo an earlier start mark.
        ResetIsOcupied(m_bluePath, m_ball[0]);
        ResetIsOcupied(m_greenPath, m_ball[1]);
        ResetIsOcupied(m_redPath, m_ball[2]);
        ResetIsOcupied(m_voiletPath, m_ball[3]);
        ResetIsOcupied(m_yellowPath,m_ball[4]);
        SetOcupied();
        m_state = States.INPUT;
        m_stuckText.SetActive(false);
    }

    void ResetPathIndex()
    {
        for (int iter = 0; iter < m_size; iter++)
        {
            m_pathIndex[iter] = 0;
        }
    }

    void ResetIsOcupied(Transform[] pathArray,GameObject ball)
    {
        int count = pathArray.Length;
        for (int iter = 0; iter < count; iter++)
        {
            pathArray[iter].GetComponent<WavePoint>().m_isOcupied = false;
        }
        // Also puts the gem back on its first waypoint.
        ball.transform.position = pathArray[0].position;
           
    }
    void SetOcupied()
    {
        // After a reset each gem sits on element 0 of its path, so those waypoints are marked
        // occupied.
        m_bluePath[0].GetComponent<WavePoint>().m_isOcupied = true;
        m_greenPath[0].GetComponent<WavePoint>().m_isOcupied = true;
        m_redPath[0].GetComponent<WavePoint>().m_isOcupied = true;
        m_voiletPath[0].GetComponent<WavePoint>().m_isOcupied = true;
        m_yellowPath[0].GetComponent<WavePoint>().m_isOcupied = true;
    }

    void ResetButtons()
    {
        // Re-enables the release-button colliders that SelectPath disables when a gem reaches its
        // end.
        m_sceneController.getGameObject("bluebutton02").GetComponent<Collider2D>().enabled = true;
        m_sceneController.getGameObject("GreenButton02").GetComponent<Collider2D>().enabled = true;
        m_sceneController.getGameObject("redbutton02").GetComponent<Collider2D>().enabled = true;
        m_sceneController.getGameObject("violetbutton02").GetComponent<Collider2D>().enabled = true;
        m_sceneController.getGameObject("yellowbutton02").GetComponent<Collider2D>().enabled = true;
    }
    #endregion


}
