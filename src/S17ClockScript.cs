/*
 * Checks the two needles of the zoomed clock. dragEnable starts false and is turned on only
 * through setDragEnable, and ClockNeedleScript reads it at each press. Every needle release calls
 * checkNeedleComplt. When both needles are in their ranges, the clock and its children fade out
 * over two seconds. The callback then closes the popup and shows the secret door and its glow.
 */
using UnityEngine;

public class S17ClockScript : MonoBehaviour
{
    SceneController sceneController;
    GameObject s17SecretWayDoor;
    GameObject s17ClockNeedle1;
    GameObject s17ClockNeedle2;
    GameObject doorBg;
    GameObject secretGlow;
    S17Door s17Door;
    bool dragEnable;

    GameObject[] arrowArray = new GameObject[4];
    float[] arrowAnglArr = new float[] { 145f, 300f, 300f, 135f };
    int[] valdArr = new int[] { 3, 7, 0, 4 };
    
    // Start is called before the first frame update
    void Start()
    {
        sceneController = Camera.main.GetComponent<SceneController>();
        s17SecretWayDoor = sceneController.getGameObject("S17SecretWayDoor");
        s17ClockNeedle1 = sceneController.getGameObject("S17ClockNeedle1");
        s17ClockNeedle2 = sceneController.getGameObject("S17ClockNeedle2");
        doorBg = sceneController.getGameObject("DoorBg");
        secretGlow = sceneController.getGameObject("SecretGlow");
        s17Door = doorBg.GetComponent<S17Door>();
        secretGlow.SetActive(false);
    }
    public void setDragEnable()
    {
        dragEnable = true;
    }

    public bool getDragEnable()
    {
        return dragEnable;
    }

    public void checkNeedleComplt(GameObject obj)
    {
        print("s17ClockNeedle1: " + s17ClockNeedle1.transform.eulerAngles.z+" s17ClockNeedle2: "+ s17ClockNeedle2.transform.eulerAngles.z);
        // eulerAngles reports z in 0..360 and both bounds are exclusive. A needle at 130 therefore
        // passes and one at exactly 135 fails; the second needle needs 165 to 185.
        if(s17ClockNeedle1.transform.eulerAngles.z > 120f && s17ClockNeedle1.transform.eulerAngles.z < 135f)
        {
            if (s17ClockNeedle2.transform.eulerAngles.z > 165f && s17ClockNeedle2.transform.eulerAngles.z < 185f)
            {
                dragEnable = false;
                iTween.FadeTo(gameObject, iTween.Hash("alpha", 0f, "time", 2.0f, "includechildren", true, "oncomplete", "showDoorOpencomplete", "oncompletetarget", gameObject));
                // The back button stays off during the fade, and showDoorOpencomplete turns it
                // back on.
                sceneController.ResetBackbtn(false);
            }
            
        }
       
    }
    public void showDoorOpencomplete()
    {
        sceneController.ResetBackbtn(true);
        sceneController.hideCurrentPopup();
        // Restores full alpha instantly after the popup is hidden, so the clock is visible again
        // if it is shown later.
        iTween.FadeUpdate(gameObject, iTween.Hash("alpha", 1f, "time", 0f));
        s17SecretWayDoor.SetActive(true);
        sceneController.setLevelComplete();
        doorBg.SetActive(true);
        secretGlow.SetActive(true);

    }
}
