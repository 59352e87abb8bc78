/*
 * Holds the wheel puzzle state. Wheels may turn only after setDragEnable, and checkArrow, called
 * after each drag, tests all four wheels against target angles. When every wheel is in range, the
 * first ring image is swapped for the second, Ring2ndInv is added to the inventory and dragging is
 * turned off.
 */
using UnityEngine;

public class S21ActivityScript : MonoBehaviour {
    private SceneController sceneController;
    private InventoryScript invScript;
    private GameObject s21Ring2Zoomed;
    private GameObject s21Ring1Zoomed;
    private bool dragEnable;
    private GameObject[] arrowArray = new GameObject[4];
    /// <summary>
    /// Target z angle in degrees for wheel i, compared with eulerAngles.z, which Unity reports in
    /// the range 0 to 360.
    /// </summary>
    private float[] arrowAnglArr = new float[] { 135, 305, 305, 135 };
    private int[] valdArr = new int[] {3, 7, 0, 4};
    private GameObject keyInv;

    void Start()
    {
        sceneController = Camera.main.GetComponent<SceneController>();
        invScript = sceneController.getInventoryScript();
        s21Ring2Zoomed = sceneController.getGameObject("S21Ring2Zoomed");
        s21Ring1Zoomed = sceneController.getGameObject("S21Ring1Zoomed");
        // Holds the Ring2ndInv item, which checkArrow adds to the inventory on success.
        keyInv = sceneController.getGameObject("Ring2ndInv");
        s21Ring2Zoomed.SetActive(false);
        for (int i = 0; i < arrowArray.Length; i++)
        {
            arrowArray[i] = sceneController.getGameObject("S21Wheel" + (i+1));            
        }
    }
    public void setDragEnable()
    {
        dragEnable = true;
    }
    public bool getDragEnable()
    {
        return dragEnable;
    }
    /// <summary>
    /// A wheel passes when its z angle lies strictly within 20 degrees of its target; the first
    /// failing wheel ends the loop. For example, 150 passes for 135 (range 115 to 155), but 285
    /// fails for 305 because the bounds are exclusive.
    /// </summary>
    public void checkArrow(GameObject obj)
    {
        bool compl = true;
        for (int i = 0; i < arrowAnglArr.Length; i++)
        {
            if (arrowArray[i].transform.eulerAngles.z > arrowAnglArr[i] - 20)
            {
                if (arrowArray[i].transform.eulerAngles.z < arrowAnglArr[i] + 20)
                {
                    compl = true;
                    continue;
                }
            }
            print("arrowArray: " + arrowArray[i].transform.eulerAngles.z + " i: " + i + " : " + arrowAnglArr[i]);
            compl = false;
            break;
        }
        if (compl)
        {
            s21Ring1Zoomed.SetActive(false);
            s21Ring2Zoomed.SetActive(true);
            invScript.AddToInventory(keyInv, s21Ring2Zoomed);
            dragEnable = false;
        }        
    }
    void checkComplete()
    {
        bool compl = true;
        for (int i = 0; i < arrowArray.Length; i++)
        {
            if (arrowArray[i].transform.eulerAngles.z != arrowAnglArr[valdArr[i]])
            {
                compl = false;
                break;
            } 
        }
        if (compl)
        {
            s21Ring1Zoomed.SetActive(false);
            s21Ring2Zoomed.SetActive(true);
            dragEnable = false;
        }
    }    
    /// <summary>
    /// Returns the first target, in array order, that is not below angl, or 0 when angl is above
    /// them all; for example, 200 gives 305 and 320 gives 0.
    /// </summary>
    float getClosestAngle(float angl)
    {
        for (int i = 0; i < arrowAnglArr.Length; i++)
        {
            if (angl <= arrowAnglArr[i])
            {
                return arrowAnglArr[i];
            }
        }
        return 0;
    }
}
