/*
 * Judges a dial of twelve arrows, Traingle1 to Traingle12. Each arrow calls checkArrow on release,
 * which snaps it to a 45-degree step and then compares every arrow with its target. When all
 * match, the green box top opens and the small red key appears. Dragging is then locked and the
 * scroll item leaves the inventory.
 */
using UnityEngine;

public class S16Puzzle2Script : MonoBehaviour
{
    SceneController sceneController;
    InventoryScript invScript;
    GameObject[] arrowArray = new GameObject[12];
    /// <summary>
    /// Target step for each arrow, compared as the step times 45; for example 6 means 270 degrees.
    /// </summary>
    int[] valdArr = new int[]  { 1, 6, 7, 2, 6, 7, 3, 0, 3, 1, 3, 2 } ;
    GameObject greenBoxTopClose;
    GameObject GreenBoxTopOpen;
    GameObject redKeySmall;
    GameObject keyInv;
    bool dragEnable = true;
    
    // Start is called before the first frame update
    void Start()
    {
        sceneController = Camera.main.GetComponent<SceneController>();
        invScript = sceneController.getInventoryScript();
        greenBoxTopClose = sceneController.getGameObject("GreenBoxTopClose");
        GreenBoxTopOpen = sceneController.getGameObject("GreenBoxTopOpen");
        redKeySmall = sceneController.getGameObject("RedKeySmall");
        keyInv = sceneController.getGameObject("ScrollInventory");
        GreenBoxTopOpen.SetActive(false);
        for (int i = 0; i < arrowArray.Length; i++)
        {
            arrowArray[i] = sceneController.getGameObject("Traingle" + (i + 1));

        }
    }

    /// <summary>
    /// Each arrow reads this at press time, so turning stops as soon as the puzzle is solved.
    /// </summary>
    public bool getDragEnable()
    {
        return dragEnable;
    }

    public void checkArrow(GameObject obj)
    {
        
        float n = obj.transform.eulerAngles.z;
        // The cast truncates, so an arrow snaps down rather than to the nearest step. For example,
        // 134 becomes 2 and then 90 degrees, and 359 becomes 7 and then 315.
        int type = (int)(Mathf.Round(n) / 45f);
        float final = type * 45f;
        obj.transform.eulerAngles = new Vector3(0f, 0f, final);
        checkComplete();
    }
    void checkComplete()
    {
        bool checkcmplt = true;
        for (int i = 0; i < arrowArray.Length; i++)
        {
            
            // Rounding absorbs small float error in the read-back angle after the snap.
            if (Mathf.Round(arrowArray[i].transform.eulerAngles.z) != valdArr[i] * 45 )
            {
                checkcmplt = false;
                break;
            }
        }
        if (checkcmplt)
        {
            greenBoxTopClose.SetActive(false);
            GreenBoxTopOpen.SetActive(true);
            redKeySmall.SetActive(true);
            dragEnable = false;
            invScript.RemoveFromInventory(keyInv);            
            GameController.controller.playSound("BoxOpen");
        }
    }
}
