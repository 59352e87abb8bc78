/*
 * Turns a wheel as the pointer drags around its centre, then asks the activity script to check all
 * wheels when the drag ends. Drags are ignored until the activity script allows them.
 */
using UnityEngine;

public class S21WheelScript : MonoBehaviour
{
    private SceneController sceneController;
    private S21ActivityScript s21ActivityScript; 
    private Transform pivot;
    private float angleDiff, angle, initAngle;
    private Vector3 v3Pivot;
    private bool dragEnable = true;

    private void Start()
    {
        sceneController = Camera.main.GetComponent<SceneController>();
        s21ActivityScript = sceneController.getGameObject("S21ActivityBg").GetComponent<S21ActivityScript>();        
        angle = initAngle;
        pivot = transform;
        // The centre's screen position is taken only here, so every pointer angle is measured from
        // where the wheel was at start.
        v3Pivot = Camera.main.WorldToScreenPoint(pivot.position);
    }
    private void OnMouseDown()
    {
        Vector3 derp = Input.mousePosition - v3Pivot;
        angle = Mathf.Atan2(derp.y, derp.x) * Mathf.Rad2Deg;
        // The flag is read again on each press, so once the puzzle is solved a new press no longer
        // turns the wheel.
        dragEnable = s21ActivityScript.getDragEnable();
        if (dragEnable)
        {
            GameController.controller.playSound("WheelTurn");
        }
    }
    private void OnMouseDrag()
    {
        if (dragEnable)
        {
            Vector3 derp = Input.mousePosition - v3Pivot;
            float atan2 = Mathf.Atan2(derp.y, derp.x) * Mathf.Rad2Deg;
            // DeltaAngle gives the signed shortest turn, so crossing the -180/180 seam of Atan2
            // causes no jump; for example, going from 170 to -170 returns 20.
            angleDiff = Mathf.DeltaAngle(angle, atan2);
            pivot.Rotate(new Vector3(0, 0, angleDiff));
            angle = atan2;
        }
    }
    private void OnMouseUp()
    {
        if (dragEnable)
        {
            s21ActivityScript.checkArrow(this.gameObject);
        }
            
    }
}
