/*
 * Runs the arrow lock on the box. checkArrow snaps each arrow's rotation to one of eight allowed
 * angles, then compares all four arrows with their target angles. When every arrow matches, the
 * closed box is swapped for its opened pieces and dragging is switched off through getDragEnable.
 */
using UnityEngine;

public class SmallArrowBoxScript : MonoBehaviour
{
    SceneController sceneController;
    private GameObject boxClosedZoomed;
    private GameObject boxOpenedFront;
    private GameObject prismInBox;
    private GameObject poxOpenedBack;
    private GameObject boxOpened;
    private GameObject boxClosed;

    private GameObject[] arrowArray = new GameObject[4];
    private string[] nameArr = new string[] { "VioleteArrow", "BlueArrow", "RedArrow", "YellowArrow"};
    private float[] arrowAnglArr = new float[] { 0f,39.43445f, 85.90407f, 136.2068f, 182.0633f, 225.1954f, 273.8948f, 317.5115f};
    /// <summary>
    /// Per-arrow index into arrowAnglArr, giving targets of violet 136.2068, blue 317.5115, red 0
    /// and yellow 182.0633.
    /// </summary>
    private int[] valdArr = new int[]{3,7,0,4};
    private bool dragEnable = true;
    void Start()
    {
        sceneController = Camera.main.GetComponent<SceneController>();

        boxClosedZoomed = sceneController.getGameObject("BoxClosedZoomed");
        boxOpenedFront = sceneController.getGameObject("BoxOpenedFront");
        prismInBox = sceneController.getGameObject("PrismInBox");
        poxOpenedBack = sceneController.getGameObject("BoxOpenedBack");
        boxOpened = sceneController.getGameObject("BoxOpened");
        boxClosed = sceneController.getGameObject("BoxClosed");

        boxOpenedFront.SetActive(false);
        poxOpenedBack.SetActive(false);

        for(int i = 0; i< arrowArray.Length; i++)
        {
            arrowArray[i] = sceneController.getGameObject(nameArr[i]);
        }
    }
    public bool getDragEnable()
    {
        return dragEnable;
    }

    public void checkArrow(GameObject obj)
    {
        float test = obj.transform.eulerAngles.z;
        float newAng = getClosestAngle(obj.transform.eulerAngles.z);
        obj.transform.eulerAngles = new Vector3(0, 0, newAng);

        checkComplete();
    }

    private void checkComplete()
    {
        bool complete = true;
        for(int i=0;i< arrowArray.Length;i++)
        {
            // Comparing truncated whole degrees tolerates small float differences when eulerAngles
            // is read back after being set.
            if ((int)arrowArray[i].transform.eulerAngles.z != (int)arrowAnglArr[valdArr[i]])
            {
                complete = false;
                break;
            }
        }
        if (complete) {
            GameController.controller.playSound("BoxOpen");
            boxClosedZoomed.SetActive(false);
            boxOpenedFront.SetActive(true);
            prismInBox.SetActive(true);
            poxOpenedBack.SetActive(true);
            boxClosed.GetComponent<SpriteRenderer>().enabled = false;
            boxOpened.SetActive(true);
            // Arrows read this through getDragEnable on their next press, so no further turns are
            // accepted.
            dragEnable = false;
        } 
    }

    /// <summary>
    /// Returns the first listed angle at or above angl, i.e. the next one counterclockwise: 100
    /// gives 136.2068. Anything above 317.5115, such as 350, wraps to 0.
    /// </summary>
    private float getClosestAngle(float angl)
    {
        for (int i=0;i<arrowAnglArr.Length;i++)
        {
            if(angl <= arrowAnglArr[i])
            {
                return arrowAnglArr[i];
            }
        }
        return 0f;
    }
}
