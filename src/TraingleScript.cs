/*
 * Lets the player rotate one puzzle arrow about its own centre by dragging, in the same way as the
 * clock needle. At each press it asks S16Puzzle2Script whether dragging is allowed and plays the
 * turn sound only if it is. On release it hands itself to checkArrow, which snaps its angle and
 * checks the whole puzzle.
 */
using UnityEngine;

public class TraingleScript : MonoBehaviour
{
    SceneController sceneController;
    S16Puzzle2Script s16Puzzle2Script;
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
        s16Puzzle2Script = sceneController.getGameObject("BoxBg1").GetComponent<S16Puzzle2Script>();
        angle = initAngle;
        pivot = transform;
        v3Pivot = Camera.main.WorldToScreenPoint(pivot.position);
    }
    void OnMouseDown()
    {
        Vector3 v3 = (Input.mousePosition - v3Pivot);
        angle = (Mathf.Atan2(v3.y, v3.x) * Mathf.Rad2Deg);
        // Read again at each press, so once the puzzle is solved a press neither turns the arrow
        // nor triggers checkArrow.
        dragEnable = s16Puzzle2Script.getDragEnable();
        if (dragEnable)
        {
            GameController.controller.playSound("TriangleTurn");
        }
    }
    void OnMouseDrag()
    {
        if (dragEnable)
        {
            Vector3 v3 = (Input.mousePosition - v3Pivot);
            float newAngle = Mathf.Atan2(v3.y, v3.x) * Mathf.Rad2Deg;

            // DeltaAngle keeps each step in -180..180, so crossing the ±180 atan2 seam gives a
            // small turn instead of a nearly full one.
            angleDiff = Mathf.DeltaAngle(angle, newAngle);
            pivot.Rotate(new Vector3(0, 0, angleDiff));

            angle = newAngle;
        }        
    }
    void OnMouseUp()
    {
        if (dragEnable)
        {
            s16Puzzle2Script.checkArrow(gameObject);
        }
    }
}
