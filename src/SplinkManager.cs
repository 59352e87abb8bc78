/*
 * Sets up the main scene and runs a box that slides aside to expose a key. Start registers the
 * background and popup names before looking up scene objects. A click on BoxForKey tweens it to
 * the BoxNextPos marker over one second, and completing the tween makes Key04 clickable.
 */
using UnityEngine;

public class SplinkManager : MonoBehaviour {

    SceneController sceneController;

    InventoryScript invScript;

    GameObject m_box;
    GameObject m_key;
    GameObject m_opendDoor;
    Transform m_boxNextPos;

    RaycastHit2D m_hit;

    private void Start()
    {
        AddReference();
        // SetPopUps runs before SetScene, so the background and popup list are registered before
        // any objects are looked up.
        SetPopUps();
        SetScene();
    }

    private void AddReference()
    {
        sceneController = Camera.main.GetComponent<SceneController>();
        invScript = sceneController.getInventoryScript();
    }

    private void SetScene()
    {
        m_box = sceneController.getGameObject("BoxForKey");
        m_boxNextPos = sceneController.getGameObject("BoxNextPos").transform;
        m_key = sceneController.getGameObject("Key04");
        sceneController.getGameObject("DoorOpened").SetActive(false);
        // The key cannot be clicked until the box has finished moving off it.
        m_key.GetComponent<Collider2D>().enabled = false;
    }

    void SetPopUps()
    {
        //Changing to Main Bg 
        sceneController.setBg("MainBg");

        //Adding popups
        sceneController.addPopups(new string[] { "BGForZooming", "BGForZooming1", "ClockBg", "BoxBg", "TurtleBg", "L29PuzzleBg","paperhint2" });
    }

    private void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            m_hit = Physics2D.Raycast((Vector2)Camera.main.ScreenToWorldPoint(Input.mousePosition), Vector2.zero);

            if (m_hit.collider != null)
            {
                if (m_hit.collider.gameObject == m_box)
                {
                    TweenBoxMovement();
                }
            }
        }
    }

    void TweenBoxMovement()
    {
        // iTween interpolates between the two Vector3 positions over 1.0 seconds and calls the
        // update handler by name with each intermediate value.
        iTween.ValueTo(gameObject, iTween.Hash("from", m_box.transform.position, "to", m_boxNextPos.position, "time", 1.0f, "onupdate", "TweenBoxMovementUpdate", "oncomplete", "TweenBoxMovementComplete"));
        GameController.controller.playSound("MoveBox");
    }

    void TweenBoxMovementUpdate(Vector3 value)
    {
        m_box.transform.position = value;
    }

    /// <summary>
    /// Snaps the box exactly onto the target position, then swaps colliders so the box can no
    /// longer be clicked and the key can.
    /// </summary>
    void TweenBoxMovementComplete()
    {
        m_box.transform.position = m_boxNextPos.position;
        m_box.GetComponent<Collider2D>().enabled = false;
        m_key.GetComponent<Collider2D>().enabled = true;
    }
}
