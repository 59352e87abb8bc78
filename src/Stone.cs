/*
 * Moves a thrown stone through a small state machine and breaks the glass if the stone hits it. In
 * IDLE, a click picks the stone up into the inventory. In TRAJECTORY, physics moves it until it
 * passes the left or lower bound; it is then made kinematic and switched to GRAVITY. GRAVITY drops
 * it by hand to the floor and returns it to IDLE. Both moving states call checkGlassBreak every
 * frame.
 */
using UnityEngine;

public class Stone : MonoBehaviour
{
    private SceneController sceneController;
    private SpriteResolver spriteResolver; 
    private GameObject stoneZoomed;
    private GameObject stoneInv;
    private GameObject keyInv;
    private GameObject weaponInv;
    private InventoryScript invScript;

    public Stone.States m_state;
    private Transform m_brokenGlass;
    private Collider2D m_stoneCollide;
    public Rigidbody2D m_rigidBody;
    private Vector3 m_stonePos;
    /// <summary>
    /// Built once in Initialize, so it reflects where the glass was at start.
    /// </summary>
    private Rect glassRect = new Rect();
    Rect stoneRect;

    void Start()
    {
        Initialize();
        m_state = States.IDLE;
        m_stonePos = transform.position;
        m_stoneCollide = GetComponent<Collider2D>();
        m_rigidBody = GetComponent<Rigidbody2D>();
    }
    void Initialize()
    {
        sceneController = Camera.main.GetComponent<SceneController>();
        spriteResolver = sceneController.getSpriteResolver();
        invScript = sceneController.getInventoryScript();
        stoneZoomed = sceneController.getGameObject("StoneZoomed");
        stoneInv = sceneController.getGameObject("StoneInv");
        keyInv = sceneController.getGameObject("S20keyInv");
        weaponInv = sceneController.getGameObject("Weapon1Inv");
        invScript.addInvObject(keyInv);
        invScript.addInvObject(weaponInv);
        invScript.addInvObject(stoneInv);
        m_brokenGlass = sceneController.getGameObject("GlassBreaked").transform; 
        stoneZoomed.SetActive(false);
        // The offsets 0.195 and 0.31 are half of 0.39 and 0.62, so the rectangle is centred on the
        // glass.
        glassRect = new Rect(m_brokenGlass.transform.position.x - spriteResolver.convertWidth(0.195f), m_brokenGlass.transform.position.y - spriteResolver.convertHeight(0.31f), spriteResolver.convertWidth(0.39f), spriteResolver.convertHeight(0.62f));
    }
    void OnMouseDown()
    {
        // Only IDLE accepts clicks, so a stone in flight or falling cannot be picked up.
        if (m_state == States.IDLE)
        {
            stoneZoomed.transform.position = transform.position;
            stoneZoomed.SetActive(true);
            invScript.AddToInventory(stoneInv, stoneZoomed);
            this.gameObject.SetActive(false);
        }
    }
    void Update()
    {
        switch(m_state)
        {
            case States.TRAJECTORY:
                checkGlassBreak();
                if (transform.position.x <= spriteResolver.convertWidth(-1.8f) || transform.position.y <= spriteResolver.convertHeight(-1.0f))
                {
                    GameController.controller.playSound("Hit");
                    // Once kinematic, the stone is no longer moved by the physics engine, so
                    // GRAVITY can set its position directly.
                    m_rigidBody.isKinematic = true;
                    m_stonePos = transform.position;
                    m_stonePos.x = spriteResolver.convertWidth(-1.8f);
                    transform.position = m_stonePos;
                    m_state = States.GRAVITY;
                }
                break;
            case States.GRAVITY:
                // Falls three units a second; at 60 frames a second, deltaTime is about 0.0167, so
                // the stone drops about 0.05 units per frame.
                m_stonePos.y -= Time.deltaTime * 3;
                transform.position = m_stonePos;
                checkGlassBreak();
                // A stone that left through the bottom bound is already below -0.71, so the first
                // GRAVITY frame snaps it up to the floor. Re-enabling the collider lets IDLE
                // accept a click again.
                if (transform.position.y <= spriteResolver.convertHeight(-0.71f))
                {
                    m_stonePos.y = spriteResolver.convertHeight(-0.71f);
                    transform.position = m_stonePos;
                    m_stoneCollide.enabled = true;
                    m_state = States.IDLE;
                }
                break;
        }
    }
    void checkGlassBreak()
    {
        // Stone box is about 0.13 square around the stone, but its left and bottom offsets are
        // 0.07, slightly more than half of that.
        stoneRect = new Rect(transform.position.x - spriteResolver.convertWidth(0.07f), transform.position.y - spriteResolver.convertHeight(0.07f), spriteResolver.convertWidth(0.13f), spriteResolver.convertHeight(0.13f));
        // The overlap test runs only above y = 0.4, a world value that is not passed through
        // spriteResolver.
        if (transform.position.y > 0.4f)
        {
            print("glassRect" + glassRect.Overlaps(stoneRect) + " : " + stoneRect.x + " : " + glassRect.x + " : " + stoneRect.y + " : " + glassRect.y);
            if (glassRect.Overlaps(stoneRect))
            {
               m_brokenGlass.gameObject.SetActive(true);
                GameController.controller.playSound("GlassBreakSword");
                // The stone item is removed and the stone deactivated, so Update stops running for
                // it.
                invScript.RemoveFromInventory(stoneInv);
                this.gameObject.SetActive(false);
            }
        }
    }
    /// <summary>
    /// COUNT follows the four states, so its value, 4, equals their number; Update handles only
    /// TRAJECTORY and GRAVITY.
    /// </summary>
    public enum States
    {
        IDLE = 0,
        ONCATAPULT,
        TRAJECTORY,
        GRAVITY,
        COUNT
    };
}
