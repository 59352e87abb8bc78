/*
 * Runs a four-head puzzle. Each click on a head lowers one fixed head and may raise another, and
 * the puzzle is solved when all four sit 0.4 below their starting heights. Update does its own
 * point raycast on every mouse press to find the clicked object. Once solved, head clicks are
 * ignored and the player has two seconds to click RedBoxTopOpen, which shows GreenKeySmall.
 * Otherwise headWait, or checkHeadWait when the popup is reopened, raises every head again.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class S16BoxPuzzleScript : MonoBehaviour
{
    SceneController sceneController;
    GameObject[] headArray = new GameObject[4];
    bool swapEnable = true;
    /// <summary>
    /// Row i names the head lowered when head i is clicked, and the same row of offArr names the
    /// head raised; -1 means no head. Clicking index 0 lowers index 1 and raises index 0. The click
    /// order 2, 0, 3, 1 lowers all four.
    /// </summary>
    int[,] onArr = new int[,]  { { 1, -1 }, { 3, -1 }, { 2, -1 }, { 0, -1 } };
    int[,] offArr = new int[,] { { 0, -1 }, { -1, -1 }, { 1, -1 }, { 3, -1 } };
    /// <summary>
    /// Start heights are captured once in Start, and every lowered and reset position is measured
    /// from them.
    /// </summary>
    float[] hdposyArray = new float[4];
    GameObject redBoxTopOpen;
    GameObject redBoxTopClose;
    GameObject greenKeySmall;
    bool headSet;  
    bool headWaitSet;

    // Start is called before the first frame update
    void Start()
    {
        sceneController = Camera.main.GetComponent<SceneController>();
        for (int i = 0; i < headArray.Length; i++)
        {
            headArray[i] = sceneController.getGameObject("Monster"+(i+1));
            hdposyArray[i] = headArray[i].transform.position.y;
        }
        redBoxTopOpen = sceneController.getGameObject("RedBoxTopOpen");
        redBoxTopClose = sceneController.getGameObject("RedBoxTopClose");
        greenKeySmall = sceneController.getGameObject("GreenKeySmall");
        redBoxTopClose.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
        if(Input.GetMouseButtonDown(0))
        {
            GameObject touchObj = getTouchObject(Input.mousePosition);
            print("obj: "+ touchObj +" : "+Array.IndexOf(headArray, touchObj));
            if (swapEnable)
            {
                if (touchObj !=null && Array.IndexOf(headArray, touchObj)>-1)
                {
                    changeIcon(touchObj);
                }
                
            }
            // headSet is true only between a solve and the next reset, so the box top responds
            // only in that window.
            if (headSet && touchObj == redBoxTopOpen)
            {
                StopCoroutine(headWait());
                // Clearing this flag makes the pending headWait finish without resetting, so the
                // heads stay down once the box is opened.
                headWaitSet = false;
                redBoxTopOpen.SetActive(false);
                redBoxTopClose.SetActive(true);
                greenKeySmall.SetActive(true);
                GameController.controller.playSound("BoxOpen");
            }
        }
        
    }
    void changeIcon(GameObject obj)
    {
        
       
        int i = Array.IndexOf(headArray, obj);
        for (int j = 0; j < 2; j++)
        {
            // Heads are placed at absolute heights, not moved relative to where they are. Clicking
            // the same head twice therefore gives the same layout as clicking it once.
            if( onArr[i,j] > -1)
            {
                headArray[onArr[i,j]].transform.position = new Vector2(headArray[onArr[i, j]].transform.position.x, hdposyArray[onArr[i, j]]);
                headArray[onArr[i, j]].transform.position = new Vector2(headArray[onArr[i, j]].transform.position.x, hdposyArray[onArr[i, j]]-0.4f);
            }
            if (offArr[i,j] > -1)
            {
                headArray[offArr[i, j]].transform.position = new Vector2(headArray[offArr[i, j]].transform.position.x, hdposyArray[offArr[i, j]]-0.4f);
                headArray[offArr[i, j]].transform.position = new Vector2(headArray[offArr[i, j]].transform.position.x, hdposyArray[offArr[i, j]]);
            }
            
        }
        GameController.controller.playSound("sculptureInBox");
        checkComplete();
    }
    /// <summary>
    /// Solved only when every head sits 0.4 below its start height, to within 0.01.
    /// </summary>
    void checkComplete()
    {
        bool completestts = true;
        for (int i = 0; i < headArray.Length; i++)
        {
           
            if (Mathf.Abs(headArray[i].transform.position.y - (hdposyArray[i] - 0.4f)) > 0.01f)
            {
                print("headArray i: " + i + " : " + headArray[i].transform.position.y + " : " + (hdposyArray[i] - 0.4f));
                completestts = false;
                break;
            }                
        }
        if(completestts)
        {
           
            // Locks the heads and opens the two-second window for clicking the box top.
            swapEnable = false;
            headSet = true;
            headWaitSet = true;
            StartCoroutine(headWait());
        }
    }
    /// <summary>
    /// Resets only if the window is still open; the box-top click and checkHeadWait both close it
    /// first.
    /// </summary>
    IEnumerator headWait()
    {
        yield return new WaitForSeconds(2f);
        if (headWaitSet)
        {
            resetHeads();
            headWaitSet = false;
        }        
        
    }
    /// <summary>
    /// Called when the BoxBg popup is shown again. It ends an open window at once by resetting the
    /// heads.
    /// </summary>
    public void checkHeadWait()
    {
        if (headWaitSet)
        {
            resetHeads();
            headWaitSet = false;
        }
    }
    void resetHeads()
    {
        GameController.controller.playSound("WheelTurn");
        for (int i = 0; i < headArray.Length; i++)
        {
            headArray[i].transform.position = new Vector2(headArray[i].transform.position.x, hdposyArray[i]);           
        }
        swapEnable = true;
        headSet = false;
    }
    GameObject getTouchObject(Vector2 pos)
    {
        Vector3 wp = Camera.main.ScreenToWorldPoint(pos);
        Vector2 touchPos = new Vector2(wp.x, wp.y);
        // A zero-length ray reports the 2D collider under the point. If there is none, null is
        // returned and nothing in Update matches.
        RaycastHit2D hit = Physics2D.Raycast(touchPos, Vector2.zero);
        if (hit)
        {
            return hit.transform.gameObject;
        }
        else
        {
            return null;
        }
    }
}
