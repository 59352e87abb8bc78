/*
 * Routes multi-touch input to two draggable objects, a lever and a lock, both found by name
 * through the SceneController on the main camera. A touch whose Began position lands on one of
 * them claims it, and its fingerId is stored. From then on only that finger's Moved and
 * Ended/Canceled phases reach the object's script, so another finger cannot take over a held
 * object. Start must run before Update, because every branch in Update uses the scripts it caches.
 */
using UnityEngine;
using UnityEngine.UI;

public class DoorZoomScript : MonoBehaviour
{
    private SceneController sceneController;

    private LeverScript leverScript;

    private Lock2Script lock2Script;

    private GameObject lock2;

    private GameObject lever;

    /// <summary>
    /// -1 means no finger holds the lever; otherwise it holds the fingerId of the touch that
    /// grabbed it.
    /// </summary>
    private int leverid = -1;

    /// <summary>
    /// -1 means the lock is free; otherwise it holds the fingerId of the touch dragging it.
    /// </summary>
    private int lockid = -1;

    private void Start()
    {
        // The main camera must carry a SceneController, since every later lookup goes through it.
        sceneController = Camera.main.GetComponent<SceneController>();
        lock2 = sceneController.getGameObject("S2Lock2");
        lever = sceneController.getGameObject("Handle");
        leverScript = lever.GetComponent<LeverScript>();
        lock2Script = lock2.GetComponent<Lock2Script>();
    }

    private void Update()
    {

        if (Input.touchCount > 0)
        {
            // Every touch is handled each frame, so two fingers can drag the lever and the lock at
            // the same time.
            for (int i = 0; i < Input.touchCount; i++)
            {
                if (Input.GetTouch(i).phase == TouchPhase.Began)
                {
                    // The -1 check stops a second finger from claiming an object that is already
                    // held.
                    if (leverid == -1 && checkTouch(Input.GetTouch(i).position, lever))
                    {
                        leverid = Input.GetTouch(i).fingerId;
                        leverScript.LeverMouseDown(Input.GetTouch(i).position);
                    }
                    if (lockid == -1 && checkTouch(Input.GetTouch(i).position, lock2))
                    {
                        lockid = Input.GetTouch(i).fingerId;
                        lock2Script.Lock2MouseDown(Input.GetTouch(i).position);
                    }
                }
                if (Input.GetTouch(i).phase == TouchPhase.Moved)
                {
                    // Moves from touches other than the claiming finger are ignored.
                    if (leverid == Input.GetTouch(i).fingerId)
                    {
                        leverScript.LeverMouseDrag(Input.GetTouch(i).position);
                    }
                    if (lockid == Input.GetTouch(i).fingerId)
                    {
                        lock2Script.Lock2MouseDrag(Input.GetTouch(i).position);
                    }
                }
                if (Input.GetTouch(i).phase == TouchPhase.Ended || Input.GetTouch(i).phase == TouchPhase.Canceled)
                {
                    // The lever gets no release call; ending or cancelling the touch only frees it.
                    // The lock gets Lock2MouseUp first.
                    if (leverid == Input.GetTouch(i).fingerId)
                    {
                        leverid = -1;
                    }
                    if (lockid == Input.GetTouch(i).fingerId)
                    {
                        lock2Script.Lock2MouseUp(Input.GetTouch(i).position);
                        lockid = -1;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Converts the screen position to world space with the main camera and drops z. It returns
    /// true only when the collider that Physics2D.OverlapPoint reports there belongs to obj itself,
    /// so if any other collider is reported at that point, it returns false.
    /// </summary>
    private bool checkTouch(Vector2 pos, GameObject obj)
    {
        Vector3 worldPos = Camera.main.ScreenToWorldPoint(pos);
        Vector2 point = new Vector2(worldPos.x, worldPos.y);
        Collider2D hitCollider = Physics2D.OverlapPoint(point);
        if (hitCollider && hitCollider.transform.gameObject == obj)
        {
            return true;
        }
        return false;
    }
}
