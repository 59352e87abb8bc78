/*
 * Runs a pot-assembly puzzle: the eleven pot pieces start hidden, and once StartFillingPot is
 * called they are offered one at a time in shuffled order. Update is a state machine. RANDOM_ITEM
 * picks the next piece and places it at the pop-up point. POP_ITEM bobs the piece up and down
 * until it is clicked, and DRAG_ITEM lets the player carry it until it snaps to the position it
 * started at in the scene. Releasing early sends the piece back to bobbing, and placing the last
 * piece reports completion to PotLevelManager.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ArrangePot : MonoBehaviour
{
    enum States
    {
        RANDOM_ITEM,
        POP_ITEM,
        DRAG_ITEM,
        POT_FILLED,
        NONE,

        COUNT
    };

    /// <summary>
    /// Stays NONE after Start, so Update does nothing until StartFillingPot switches it to
    /// RANDOM_ITEM.
    /// </summary>
    private States m_state;
    SceneController m_sceneController;
    private SpriteResolver spriteResolver;
    PotLevelManager m_potLevelManager;
    GameObject[] m_potItems;
    GameObject m_emptyPot;
    Transform m_potPeiceParent;

    GameObject m_currentItem;

    Vector3 m_itemPoperPos;
    Vector3 m_currentItemPos;
    Vector3 m_targetedItemPos;
    /// <summary>
    /// Each piece's starting scene position, captured in Start; it becomes the snap target for that
    /// piece.
    /// </summary>
    Vector3[] m_m_potItemsPos;

    /// <summary>
    /// Shuffled permutation of piece indices; m_index counts how many pieces have been handed out
    /// so far.
    /// </summary>
    int[] m_randomSequence;
    int m_index;
    int m_itemSize;

    RaycastHit2D m_hit;

    float m_screenH;
    float m_screenW;

    Vector3 m_originalItemPos;
    Vector3 m_originalMousePos;
    Vector3 m_currentMousePos;

    /// <summary>
    /// Parameters and clock of the bobbing motion in POP_ITEM; m_time is reset whenever a bob
    /// restarts or a drag begins.
    /// </summary>
    float m_velocity;
    float m_time;
    float m_gravity;

    float m_angle;
    float m_xVal;
    float m_yVal;

    // Use this for initialization
    void Start()
    {
        m_sceneController = Camera.main.GetComponent<SceneController>();
        spriteResolver = m_sceneController.getSpriteResolver();
        m_emptyPot = m_sceneController.getGameObject("PotShade");
        m_potLevelManager = m_sceneController.getGameObject("SceneManager").GetComponent<PotLevelManager>();
        m_itemPoperPos = m_sceneController.getGameObject("ObjectForPopsup1").transform.position;
        m_potPeiceParent = m_sceneController.getGameObject("PotParanet").transform;

        // Must run before m_potItems.Length is read below.
        SetPotItems();

        m_itemSize = m_potItems.Length;
        m_m_potItemsPos = new Vector3[m_itemSize];
        m_randomSequence = new int[m_itemSize];
        m_index = 0;

        m_state = States.NONE;

        SetProjectionValue();

        for (int i = 0; i < m_itemSize; i++)
        {
            // Positions are read before the pieces are hidden, so the assembled layout in the
            // scene supplies the targets.
            m_m_potItemsPos[i] = m_potItems[i].transform.position;
            m_potItems[i].SetActive(false);
            // Identity order 0..10, which RandomizeSequense then shuffles in place.
            m_randomSequence[i] = i;
        }

        RandomizeSequense();

        m_screenH = Screen.height;
        m_screenW = Screen.width;
    }

    void SetPotItems()
    {
        m_potItems = new GameObject[11];
        m_potItems[0] = m_sceneController.getGameObject("PP1");
        m_potItems[1] = m_sceneController.getGameObject("PP2");
        m_potItems[2] = m_sceneController.getGameObject("PP3");
        m_potItems[3] = m_sceneController.getGameObject("PP4");
        m_potItems[4] = m_sceneController.getGameObject("PP5");
        m_potItems[5] = m_sceneController.getGameObject("PP6");
        m_potItems[6] = m_sceneController.getGameObject("PP7");
        m_potItems[7] = m_sceneController.getGameObject("PP8");
        m_potItems[8] = m_sceneController.getGameObject("PP9");
        m_potItems[9] = m_sceneController.getGameObject("PP10");
        m_potItems[10] = m_sceneController.getGameObject("PP11");
    }

    void SetProjectionValue()
    {
        m_velocity = 3f;
        m_gravity = 5f;
        // At 90 degrees the cosine is about zero, so the bob is essentially vertical.
        m_angle = 90f;
        m_time = 0f;
        m_xVal = 0;
        m_yVal = 0;
    }

    public void StartFillingPot()
    {
        m_state = States.RANDOM_ITEM;
    }
    // Update is called once per frame
    void Update()
    {
        switch (m_state)
        {
            case States.RANDOM_ITEM:
                SelectRandomItem();
                // Raised so the loose piece draws above the others; the matching -10 on placement
                // restores it.
                m_currentItem.GetComponent<SpriteRenderer>().sortingOrder += 10;
                m_currentItem.transform.position = m_itemPoperPos + new Vector3(0, spriteResolver.convertHeight(0.4f),0f);
                m_currentItem.SetActive(true);
                m_state = States.POP_ITEM;
                break;

            case States.POP_ITEM:
                if (Input.GetMouseButtonDown(0))
                {
                    m_hit = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.mousePosition), Vector2.zero);
                    if (m_hit.collider != null && m_currentItem!=null)
                    {
                        if(m_hit.collider.gameObject == m_currentItem)
                        {
                            m_time = 0f;
                            m_state = States.DRAG_ITEM;
                        }
                    }
                }

                m_time += Time.deltaTime;
                m_xVal = m_velocity * m_time * (Mathf.Cos(m_angle * Mathf.PI / 180));
                // With velocity 3 and gravity 5 this is y = 3t - 5t², so y is 0.45 at t = 0.3, 0
                // at t = 0.6, and negative after that. Because the value is added to the position
                // every frame, the piece drifts up, stalls near t = 0.6 and then falls.
                m_yVal = m_velocity * m_time * (Mathf.Sin(m_angle * Mathf.PI / 180)) - (m_gravity * m_time * m_time);

                m_currentItem.transform.position += new Vector3(m_xVal, m_yVal) *0.01f;
                // The 0.39 threshold sits just under the 0.4 start height, so the rising first
                // frames don't trigger it; once the piece falls back below it, the piece is reset
                // and the bob starts again.
                if (m_currentItem.transform.position.y <= m_itemPoperPos.y + spriteResolver.convertHeight(0.39f))
                {
                    m_time = 0f;
                    m_currentItem.transform.position = m_itemPoperPos + new Vector3(0, spriteResolver.convertHeight(0.4f),0f);
                }
                break;

            case States.DRAG_ITEM:
                if (Input.GetMouseButton(0))
                {
                    m_currentMousePos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
                    m_currentItemPos = m_currentMousePos;
                    m_currentItemPos.z = 0;
                    // The piece follows the pointer with z forced to 0, lifted slightly by the 0.2
                    // offset.
                    m_currentItem.transform.position = m_currentItemPos + new Vector3(0, spriteResolver.convertHeight(0.2f),0f);


                    // The snap happens while the button is still held, as soon as the piece comes
                    // within convertWidth(0.05) of its target.
                    if (Vector3.Distance(m_currentItem.transform.position, m_targetedItemPos) < spriteResolver.convertWidth(0.05f))
                    {
                        m_currentItem.GetComponent<SpriteRenderer>().sortingOrder -= 10;
                        // Disabling the collider keeps the placed piece from being hit by later
                        // raycasts in POP_ITEM.
                        m_currentItem.GetComponent<Collider2D>().enabled = false;
                        m_currentItem.transform.position = m_targetedItemPos;
                        m_currentItem.transform.parent = m_potPeiceParent;
                        m_currentItem = null;
                        
                        GameController.controller.playSound("PotPieceGame");
                        // m_index was already incremented in SelectRandomItem, so it equals
                        // m_itemSize right after the eleventh piece is placed.
                        if (m_index == m_itemSize)
                        {
                            m_state = States.POT_FILLED;
                            m_potLevelManager.PotPuzzelSolved();
                        }
                        else
                        {
                            m_state = States.RANDOM_ITEM;
                        }
                    }
                }
                else
                {
                    // Letting go before the snap returns the piece to the pop-up start point.
                    m_currentItem.transform.position = m_itemPoperPos + new Vector3(0, spriteResolver.convertHeight(0.4f),0f);
                    m_state = States.POP_ITEM;
                }
                break;

            case States.POT_FILLED:

                break;
        }
    }

    IEnumerator StickToPot()
    {
        yield return null;
    }

    void RandomPopUpPos()
    {
        float xVariation = Random.Range(-2f, 1f);
        m_angle = (280 + (20 * xVariation)) / 3;
        print("point " + xVariation);
        print("m_angle " + m_angle);
        m_currentItem.transform.position = new Vector3(xVariation, -4, 0f);
    }

    void SelectRandomItem()
    {
        // Relies on m_index < m_itemSize; Update only returns to RANDOM_ITEM while pieces remain.
        m_currentItem = m_potItems[m_randomSequence[m_index]];
        m_targetedItemPos = m_m_potItemsPos[m_randomSequence[m_index]];        
        m_index++;
    }

    void RandomizeSequense()
    {
        int temp, rand;
        int i = m_itemSize - 1;

        // Fisher–Yates shuffle from the end: each slot i swaps with a random slot in 0..i, since
        // the int overload of Random.Range excludes its upper bound (hence i + 1). The i = 0 pass
        // swaps the first slot with itself.
        while (i > -1)
        {
            rand = Random.Range(0, i + 1);
            temp = m_randomSequence[i];
            m_randomSequence[i] = m_randomSequence[rand];
            m_randomSequence[rand] = temp;
            i--;
        }
    }
}
