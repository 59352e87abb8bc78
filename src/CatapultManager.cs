/*
 * Runs a catapult puzzle as a small state machine driven from Update. A press on the body slides
 * the catapult sideways, a press on the arm pulls it back, and releasing the arm launches the
 * loaded stone. The stone and rope are first loaded from the selected inventory item by pressing
 * the catapult while that item is selected, and the arm drags only once both are loaded. On
 * release, an iTween tween swings the arm back to rest, and its completion callback frees the
 * stone's rigidbody and pushes it.
 */
using UnityEngine;

public class CatapultManager : MonoBehaviour {

    private enum State
    {
        IDLE,
        MOVE,
        DRAG,
        TRAJECTORY,
    }

    private State m_state;

    private SceneController sceneController;
    private SpriteResolver spriteResolver;
    private InventoryScript invScript;

    private GameObject m_catapult;
    private GameObject m_catapultHand;
    private GameObject m_stone;
    private GameObject m_rope;

    /// <summary>
    /// World-space anchor the stone is parented to while loaded; its y is the arm's rest height,
    /// and its position at release is the launch target.
    /// </summary>
    private Transform m_stonePosOnCatapult;

    private bool m_gameOver;

    private RaycastHit2D m_hit;
    private Stone m_stoneScript;
    private bool m_hasStone, m_hasRope;
    private bool m_trajectory;

    private float m_screenH, m_screenW;
    private Vector3 m_mouseStartPos, m_mouseCurrentPos;
    private Vector3 m_catapultOriginalPos, m_catapultCurrentPos;
    private Vector3 m_stoneStartPosition, m_stoneCurrentPosition;
    private float m_catapultLastPosX;
    private float m_catapultHandOriginalPosY, m_catapultHandCurrentPosY;
    /// <summary>
    /// Arm rotation in degrees about z: 0 at rest, down to -43 at a full pull. ItweenComplete still
    /// reads the pulled value because the return tween writes only the transform rotation.
    /// </summary>
    private float m_catapultHandAngle;

	// Use this for initialization
	void Start () {
        AddReferances();
        m_hasStone = false;
        m_hasRope = false;
        m_gameOver = false;

        m_trajectory = false;
        m_state = State.IDLE;

        m_stoneScript = m_stone.GetComponent<Stone>();

        m_catapultOriginalPos = m_catapult.transform.position;
        m_catapultCurrentPos = m_catapultOriginalPos;

        m_catapultHandOriginalPosY = m_stonePosOnCatapult.position.y;
        m_catapultHandAngle = 0f;

        //Screen parameters
        m_screenH = Screen.height;
        m_screenW = Screen.width;
    }

    private void AddReferances()
    {
        sceneController = Camera.main.GetComponent<SceneController>();
        invScript = sceneController.getInventoryScript();
        spriteResolver = sceneController.getSpriteResolver();

        m_catapult = sceneController.getGameObject("Catapult");
        m_catapultHand = sceneController.getGameObject("CatapultHandPivot");
        m_stone = sceneController.getGameObject("Stone");
        m_stonePosOnCatapult = sceneController.getGameObject("StonePosition").transform;

        m_rope = sceneController.getGameObject("S20Rope");
        m_rope.SetActive(false);
    }

	// Update is called once per frame
	void Update () {
        switch (m_state)
        {
            case State.IDLE:
                if (Input.GetMouseButtonDown(0))
                {
                    // A zero direction turns the raycast into a point test at the cursor's world
                    // position; the collider's name, not its object, picks the action.
                    m_hit = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.mousePosition), Vector2.zero);
                    if (m_hit.collider != null)
                    {
                        switch (m_hit.collider.name)
                        {
                            case "Catapult":
                                m_mouseStartPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
                                m_mouseStartPos.z = 0;
                                // The catapult's x before the press; MOVE adds the cursor's
                                // horizontal travel to it, so each drag carries on from where the
                                // last one stopped.
                                m_catapultLastPosX = m_catapultCurrentPos.x;
                                // Pressing the body with the stone or rope selected loads that
                                // item, and the press still starts a MOVE either way.
                                if (!m_hasStone || !m_hasRope)
                                {
                                    GetStoneOrRopeOnHand();
                                }
                                m_state = State.MOVE;
                                break;
                            case "CatapultHand":
                                m_mouseStartPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
                                m_mouseStartPos.z = 0;
                                m_catapultLastPosX = m_catapultCurrentPos.x;
                                if (m_hasStone && m_hasRope)
                                {
                                    m_state = State.DRAG;
                                    GameController.controller.playSound("RopePull");
                                }
                                else
                                {
                                    GetStoneOrRopeOnHand();
                                }
                                break;
                        }
                    }
                }
                break;
            case State.MOVE:
                if (Input.GetMouseButton(0))
                {
                    m_mouseCurrentPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
                    // Example: with original x 0 and convertWidth(0.3) of 1.5, a start x of 1 plus
                    // 0.8 of cursor travel gives 1.8, clamped to 1.5. Storing the result in
                    // m_catapultCurrentPos keeps it as the next press's starting x.
                    m_catapultCurrentPos.x = Mathf.Clamp((m_mouseCurrentPos - m_mouseStartPos).x + m_catapultLastPosX, (m_catapultOriginalPos).x - spriteResolver.convertWidth(0.3f), (m_catapultOriginalPos).x + spriteResolver.convertWidth(0.3f));
                    m_catapult.transform.position = m_catapultCurrentPos;
                } else
                {
                    m_state = State.IDLE;
                }
                break;
            case State.DRAG:
                if (Input.GetMouseButton(0))
                {
                    m_mouseCurrentPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
                    // The arm height follows the cursor's vertical travel since the press, kept no
                    // higher than rest and no lower than -convertHeight(0.712).
                    m_catapultHandCurrentPosY = Mathf.Clamp((m_mouseCurrentPos - m_mouseStartPos).y + m_catapultHandOriginalPosY, -spriteResolver.convertHeight(0.712f), m_catapultHandOriginalPosY);
                    // Linear map from height to angle, 0 at rest and -43 at convertHeight(-0.712).
                    // Example: rest y 1, that bound -2 and current y -0.5 give -43 × (-1.5 / -3) =
                    // -21.5 degrees.
                    m_catapultHandAngle = -43 * ((m_catapultHandCurrentPosY - m_catapultHandOriginalPosY) / (spriteResolver.convertHeight(-0.712f) - m_catapultHandOriginalPosY));
                    m_catapultHand.transform.rotation = Quaternion.Euler(new Vector3(0f, 0f, m_catapultHandAngle));
                    // Recorded on each held frame; ItweenComplete aims from this last pulled
                    // position toward the anchor's position once the arm is back at rest.
                    m_stoneCurrentPosition = m_stone.transform.position;
                }
                else
                {
                    // A release with no pull launches nothing; the state stays DRAG, so the next
                    // held frame resumes the pull from the old press point.
                    if (m_catapultHandAngle == 0)
                    {
                        return;
                    }
                    m_trajectory = true;
                    TrajectoryAnim();
                    m_state = State.IDLE;
                }
                break;
            case State.TRAJECTORY:
                float newRot = Mathf.Lerp(m_catapultHandAngle, 0f, Time.deltaTime);
                m_catapultHand.transform.rotation = Quaternion.Euler(new Vector3(0f, 0f, newRot));

                break;

        }
	}

    void TrajectoryAnim()
    {
        m_catapultHandCurrentPosY = m_catapultHandOriginalPosY;
        // Tweens from the pulled angle to 0 over 0.1 seconds. iTween calls ItweenUpdate and
        // ItweenComplete by name, so renaming those methods breaks the launch.
        iTween.ValueTo(gameObject, iTween.Hash(
            "from", m_catapultHandAngle,
            "to", 0,
            "time", 0.1f,
            "onupdate", "ItweenUpdate",
            "oncomplete", "ItweenComplete"        
        ));
        m_stoneScript.m_state = Stone.States.TRAJECTORY;
    }

    void ItweenUpdate(float newVal)
    {
        m_catapultHand.transform.rotation = Quaternion.Euler(new Vector3(0f, 0f, newVal));
    }

    void ItweenComplete()
    {
        print("complete");
        m_stoneScript.m_rigidBody.isKinematic = false;
        // The direction runs from the stone's pulled position to the anchor at rest, with z
        // dropped so the push stays in the 2D plane.
        var forceDir = (m_stonePosOnCatapult.position - m_stoneCurrentPosition).normalized;
        forceDir.z = 0f;

        print("m_catapultHandAngle " + m_catapultHandAngle);

        // Force grows with the pull but stays within 25 to 43: a -10 degree pull pushes like 25, a
        // -30 degree pull like 30, each times convertHeight(10).
        m_catapultHandAngle = Mathf.Clamp(Mathf.Abs(m_catapultHandAngle), 25, 43);
        m_stoneScript.m_rigidBody.AddForce(forceDir * m_catapultHandAngle * spriteResolver.convertHeight(10f));
        // The arm is back at rest, so the next pull starts from zero.
        m_catapultHandAngle = 0f;

        m_stoneScript.m_state = Stone.States.TRAJECTORY;
        m_stone.transform.parent = null;
        // Only the stone is spent; m_hasRope stays true, so later shots need just a new stone
        // loaded.
        m_hasStone = false;
    }

    private void StoneHitToGlass()
    {
        m_catapult.GetComponent<BoxCollider2D>().enabled = false;
        m_catapultHand.GetComponent<BoxCollider2D>().enabled = false;
    }

    private void GetStoneOrRopeOnHand()
    {
        if (invScript.GetSelectedInv() != null && invScript.GetSelectedInv().name == "StoneInv")
        {
            // Loading snaps the stone onto the anchor and parents it there so it follows the
            // anchor; the stone item is only hidden in the inventory, while the rope item is
            // removed.
            m_stone.transform.position = m_stonePosOnCatapult.position;
            m_stone.transform.parent = m_stonePosOnCatapult;
            m_stone.GetComponent<Collider2D>().enabled = false;
            m_stone.SetActive(true);
            m_stoneScript.m_state = Stone.States.ONCATAPULT;
            m_hasStone = true;
            invScript.HideInventoryObj(invScript.GetSelectedInv());
        }
        else if (invScript.GetSelectedInv() != null && invScript.GetSelectedInv().name == "RopeInv")
        {
            m_rope.SetActive(true);
            m_hasRope = true;
            invScript.RemoveFromInventory(invScript.GetSelectedInv());
        }
    }
}
