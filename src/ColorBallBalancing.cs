using UnityEngine;

/// <summary>
/// Balance puzzle: drop six balls onto a scale, then swap them until both sides weigh the same,
/// which opens the compartment.
/// </summary>
public class ColorBallBalancing : MonoBehaviour {

    enum States { DISTRIBUTE, ARRANGE, SWAP, KEYSELECT, NONE }
    States m_state;

    SceneController sceneController;
    InventoryScript invScript;

    GameObject m_topHoles;
    GameObject m_top;
    GameObject m_boxOpen;
    GameObject m_boxClosed;
    GameObject m_key;
    GameObject gemGlow;
    public GameObject[] m_balls;
    public GameObject[] m_ballsPositions;
    GameObject m_selectedBallPosition;

    /// <summary>
    /// Set to 1 when a position gets a ball; it stays 0 until then, so empty positions add no
    /// weight.
    /// </summary>
    int[] m_weightOnArrange = new int[6] { 0, 0, 0, 0, 0, 0 };
    /// <summary>
    /// Indexed by ball slot, which is the ball's position once placed; moved together with m_balls
    /// on placement and in SwapBalls.
    /// </summary>
    int[] m_weight = new int[6] { 10, 10, 6, 6, 4, 4 };
    /// <summary>
    /// Lever arm per position. Indices 0..2 are the left side, 3..5 the right, with outer positions
    /// counting more.
    /// </summary>
    int[] m_weightMultiplier = new int[6] { 20, 10, 5, 5, 10, 20 };

    int m_indexA, m_indexB;
    float m_angle;
    RaycastHit2D m_hit;
    GameObject m_selectedBall;

    int count;

    private void Start()
    {
        AddReference();
        SetScene();

        
    }

    void AddReference()
    {
        sceneController = Camera.main.GetComponent<SceneController>();
        invScript = sceneController.getInventoryScript();

        m_topHoles = sceneController.getGameObject("TopHolesHit");
        m_top = sceneController.getGameObject("Top");
        m_boxOpen = sceneController.getGameObject("OpenedCompartement");
        m_boxClosed = sceneController.getGameObject("ClosedCompartement");
        m_key = sceneController.getGameObject("Key05");
        gemGlow = sceneController.getGameObject("GemGlow");
        gemGlow.SetActive(false);
    }

    void SetScene()
    {
        m_state = States.DISTRIBUTE;
        m_boxOpen.SetActive(false);
        m_boxClosed.SetActive(true);
        m_selectedBall = null;
        m_angle = 0;
        count = 0;

        // Balls stay hidden until the bag of balls is used on the top holes.
        for (int i = 0; i < 6; i++)
        {
            m_balls[i].SetActive(false);
        }
    }
    private void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            m_hit = Physics2D.Raycast((Vector2)Camera.main.ScreenToWorldPoint(Input.mousePosition), Vector2.zero);

            if (m_hit.collider != null)
            {
                switch (m_state)
                {
                    case States.DISTRIBUTE:
                        // The inventory item is matched by GameObject name, so renaming
                        // "BallsToInv" breaks this check.
                        if (m_hit.collider.gameObject == m_topHoles && invScript.GetSelectedInv() != null && invScript.GetSelectedInv().name == "BallsToInv")
                        {
                            GameController.controller.playSound("ButtonClick");
                            m_topHoles.SetActive(false);
                            DistributeBalls();

                        }
                        break;

                    case States.ARRANGE:
                        for (int i = 0; i < 6; i++)
                        {
                            // If m_ballPositions is hit check if any selected ball is avail . if avail just plece at that position
                            if (m_hit.collider.gameObject == m_ballsPositions[i])
                            {
                                if (m_selectedBall != null)
                                {
                                    // Each position's collider is disabled once filled, so count
                                    // reaches 6 only after six distinct placements.
                                    count++;
                                    m_weightOnArrange[i] = 1; // Weight is added to the left or right side when any position is selected
                                    // The placed ball takes slot i, so m_balls and m_weight stay in position order.
                                    SwapSlots(System.Array.IndexOf(m_balls, m_selectedBall), i);

                                    CheckWieght();

                                    m_selectedBall.transform.position = m_ballsPositions[i].transform.position;
                                    m_selectedBall.transform.parent = m_ballsPositions[i].transform.parent;
                                    // Disabling both colliders stops a placed ball or a filled
                                    // position from being clicked again during ARRANGE.
                                    m_ballsPositions[i].GetComponent<Collider2D>().enabled = false;
                                    m_selectedBall.GetComponent<Collider2D>().enabled = false;


                                    m_selectedBall = null;
                                    gemGlow.SetActive(false);
                                    GameController.controller.playSound("ButtonClick");


                                    // After all six are placed, their colliders are turned back on
                                    // so they can be swapped.
                                    if (count == 6)
                                    {
                                        EnableBalls();
                                        m_state = States.SWAP;

                                    }
                                    break;
                                }

                            }
                            // If balls are hit then store them in m_selectBall so when m_ballPositions is hitted the ball is replaced at that position
                            else if (m_hit.collider.gameObject == m_balls[i])
                            {
                                m_selectedBall = m_balls[i];
                                gemGlow.transform.position = m_selectedBall.transform.position;
                                gemGlow.SetActive(true);
                                GameController.controller.playSound("PieceChange");
                                break;
                            }
                        }
                        break;

                    case States.SWAP:
                        for (int i = 0; i < 6; i++)
                        {
                            // If balls are hit then check if any ball is selected previously if yes then swap balls
                            if (m_hit.collider.gameObject == m_balls[i])
                            {
                                if (m_selectedBall != null)
                                {
                                    // m_indexA was stored on the first click; clicking the same
                                    // ball twice swaps it with itself.
                                    m_indexB = i;
                                    SwapBalls();
                                    CheckWieght();
                                    gemGlow.SetActive(false);
                                    GameController.controller.playSound("ButtonClick");

                                }
                                else
                                {
                                    m_indexA = i;
                                    // If balls are hit here only get the gameobject and store in m_selectedBall.
                                    m_selectedBall = m_balls[i];
                                    gemGlow.transform.position = m_selectedBall.transform.position;
                                    gemGlow.SetActive(true);
                                    GameController.controller.playSound("PieceChange");
                                }
                                break;
                            }
                        }
                        break;
                }
            }

        }
    }

    // Enables the balls once the all balls are replaced
    void EnableBalls()
    {
        for (int i = 0; i < 6; i++)
        {
            m_balls[i].GetComponent<Collider2D>().enabled = true;

        }
    }
    // Swaps the selected ball with the hit ball, their positions and weights
    void SwapBalls()
    {
        Vector3 temp = m_balls[m_indexA].transform.position;
        m_balls[m_indexA].transform.position = m_balls[m_indexB].transform.position;
        m_balls[m_indexB].transform.position = temp;

        SwapSlots(m_indexA, m_indexB);

        m_selectedBall = null;

    }
    // Swaps two slots of m_balls. Weights travel with the balls, so the balance depends on which
    // ball sits at which position.
    void SwapSlots(int a, int b)
    {
        GameObject tempObj = m_balls[a];
        m_balls[a] = m_balls[b];
        m_balls[b] = tempObj;

        int w = m_weight[a];
        m_weight[a] = m_weight[b];
        m_weight[b] = w;
    }
    // Compare weight of left and right and chnages top angle
    void CheckWieght()
    {
        // Ball weight on left and right
        int leftBallWieght = 0;
        int rightBallWeight = 0;

        MonoBehaviour.print("Last anglr" + m_angle);
        // Finds left wieght if balls are arranged
        for (int i = 0; i < 3; i++)
        {
            leftBallWieght += m_weight[i] * m_weightMultiplier[i] * m_weightOnArrange[i];
        }
        // Finds right wieght if balls are arranged
        for (int i = 3; i < 6; i++)
        {
            rightBallWeight += m_weight[i] * m_weightMultiplier[i] * m_weightOnArrange[i];
        }
        // if left wieght is more than the tilt will set to left
        if (leftBallWieght > rightBallWeight)
        {
            MonoBehaviour.print("Left Weight = " + leftBallWieght);
            MonoBehaviour.print("Right Weight = " + rightBallWeight);

            // Differences below 100 give a small 5 degree tilt, larger ones 10 degrees; the right
            // side uses the same split with negative angles.
            if (leftBallWieght - rightBallWeight < 100)
            {
                iTween.ValueTo(gameObject, iTween.Hash("from", m_angle, "to", 5, "time", 1.0f, "onupdate", "TopBalanceAnimation"));

                // m_angle keeps the last target so the next tween starts where this one ends.
                m_angle = 5f;
            }
            else
            {

                iTween.ValueTo(gameObject, iTween.Hash("from", m_angle, "to", 10, "time", 1.0f, "onupdate", "TopBalanceAnimation"));
                m_angle = 10f;
            }
        }
        // if right wieght is more than the tilt will set to right
        else if (leftBallWieght < rightBallWeight)
        {
            MonoBehaviour.print("Left Weight = " + leftBallWieght);
            MonoBehaviour.print("Right Weight = " + rightBallWeight);

            if (rightBallWeight - leftBallWieght < 100)
            {
                iTween.ValueTo(gameObject, iTween.Hash("from", m_angle, "to", -5, "time", 1.0f, "onupdate", "TopBalanceAnimation"));

                m_angle = -5f;
            }
            else
            {

                iTween.ValueTo(gameObject, iTween.Hash("from", m_angle, "to", -10, "time", 1.0f, "onupdate", "TopBalanceAnimation"));
                m_angle = -10f;
            }

        }
        
        // When both are eual the top Balances
        else
        {
            // Only the balanced tween has an oncomplete, so reaching equal weights is the only way
            // to finish the puzzle.
            iTween.ValueTo(gameObject, iTween.Hash("from", m_angle, "to", 0, "time", 1.0f, "onupdate", "TopBalanceAnimation", "oncomplete", "TweenCompete"));
            m_angle = 0;
        }
    }
    private void TweenCompete()
    {

        // Equal weights during ARRANGE, including the start with nothing placed, must not open the
        // box, so completion is limited to SWAP.
        if (m_state == States.SWAP)
            BallBalanceComplete();
    }


    void TopBalanceAnimation(float val)
    {
        m_top.transform.rotation = Quaternion.Euler(new Vector3(0, 0, val));
    }
    void BallBalanceComplete()
    {
        m_boxOpen.SetActive(true);
        m_key.SetActive(true);
        m_boxClosed.SetActive(false);
        // NONE ignores every later click.
        m_state = States.NONE;

        GameController.controller.playSound("SculptureGemFound");
    }

    void DistributeBalls()
    {
        // The bag must be removed while it is still the selected item.
        invScript.RemoveFromInventory(invScript.GetSelectedInv());

        for (int i = 0; i < 6; i++)
        {
            m_balls[i].SetActive(true);

        }

        m_state = States.ARRANGE;
    }


}
