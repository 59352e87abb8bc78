/*
 * Lets the player turn a clock needle about its own centre by dragging, then hands it to the
 * zoomed clock's script to check. The needle's screen position is taken once in Start. Each press
 * records the pointer's angle around that point and asks the clock whether dragging is allowed.
 * Each drag frame rotates the needle by the change in angle since the last frame.
 */
using UnityEngine;

public class ClockNeedleScript : MonoBehaviour
{
    SceneController sceneController;
    S17ClockScript s17ClockScript;
    Transform pivot;
    float angleDiff = 0.0f;
    float angle = 0.0f;
    float initAngle;
    Vector3 v3Pivot;
    bool dragEnable = true;

    // Start is called before the first frame update
    void Start()
    {
        sceneController = Camera.main.GetComponent<SceneController>();
        s17ClockScript = sceneController.getGameObject("S17ClockZoomed").GetComponent<S17ClockScript>();
        angle = initAngle;
        pivot = transform;
        v3Pivot = Camera.main.WorldToScreenPoint(pivot.position);
    }
    void OnMouseDown()
    {
        Vector3 v3 = (Input.mousePosition - v3Pivot);
        angle = (Mathf.Atan2(v3.y, v3.x) * Mathf.Rad2Deg);
        // Permission is read again at every press, while the sound plays whether or not dragging
        // is allowed.
        dragEnable = s17ClockScript.getDragEnable();
        GameController.controller.playSound("TriangleTurn");
    }
    void OnMouseDrag()
    {
        if (dragEnable)
        {
            Vector3 v3 = (Input.mousePosition - v3Pivot);
            float newAngle = Mathf.Atan2(v3.y, v3.x) * Mathf.Rad2Deg;

            // DeltaAngle keeps each step in -180..180, so moving from 179 to -179 across the atan2
            // seam turns the needle 2 degrees, not -358.
            angleDiff = Mathf.DeltaAngle(angle, newAngle);
            pivot.Rotate(new Vector3(0, 0, angleDiff));

            angle = newAngle;
        }        
    }
    void OnMouseUp()
    {
        if (dragEnable)
        {
            s17ClockScript.checkNeedleComplt(gameObject);
        }
    }
}
