using UnityEngine;

/// <summary>
/// Draggable arrow that rotates around its own position following the mouse angle.
/// </summary>
public class SmallArrowScript : MonoBehaviour
{
    SceneController sceneController;
    // we will need a reference to the arrow so we can use it as a rotation pivot
    private Transform pivot;

    private float angleDiff;
    // we will need two float's to store the starting angle of the mouse and the starting angle of the arrow
    private float angle;
    private float initAngle;

    private Vector3 v3Pivot;
    private bool dragEnable = true;

    private SmallArrowBoxScript smallArrowBoxScript;
    // Use this for initialization
    void Start()
    {
        sceneController = Camera.main.GetComponent<SceneController>();
        smallArrowBoxScript = sceneController.getGameObject("S26BoxBg").GetComponent<SmallArrowBoxScript>();

        angle = initAngle;
        pivot = transform;
        // The screen position of the pivot is cached once; it is wrong if the arrow or the camera
        // moves later.
        v3Pivot = Camera.main.WorldToScreenPoint(pivot.position);
    }
    private void OnMouseDown()
    {
        // calculate our mouse starting position in relation to the pivot of the arrow, then calculate our angle by convering our x,y position to an angle
       Vector3 v3 = Input.mousePosition - v3Pivot;
        angle = Mathf.Atan2(v3.y, v3.x) * Mathf.Rad2Deg;

        dragEnable = smallArrowBoxScript.getDragEnable();
        if (dragEnable)
        {
            GameController.controller.playSound("Click");
        }
    }

    void OnMouseDrag()
    {
        if (dragEnable)
        {
            Vector3 v3 = Input.mousePosition - v3Pivot;
            float currentAngle = Mathf.Atan2(v3.y, v3.x) * Mathf.Rad2Deg;

            // DeltaAngle gives the signed shortest step, so crossing the Atan2 jump at ±180 does
            // not spin the arrow.
            angleDiff = Mathf.DeltaAngle(angle, currentAngle);
            pivot.Rotate(new Vector3(0, 0, angleDiff));

            angle = currentAngle;
        }
    }


    private void OnMouseUp()
    {
        if (dragEnable)
        {
            // Snapping and the solution check happen on release only.
            smallArrowBoxScript.checkArrow(gameObject);
        }
    }
}
