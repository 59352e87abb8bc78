/*
 * Runs a mummy puzzle with 32 gem slots. Start looks up each slot's object by color and running
 * number and hides it. showGems collects the slots that GameController marks active but that are
 * still hidden, then reveals them one every 0.3 s through chained coroutines. After the last
 * reveal it checks whether all 32 are shown; if so, a glow scale, then a fade, then mummycomplete
 * opens the stone door and closes the popup.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class S30MummyScript : MonoBehaviour
{
    private SceneController sceneController;
    private GameObject mummyGlow, smallPuzzle, smallMummy;
    private StoneDoorScript stoneDoorScript;
    private int gemVr,totGemVr;
    private bool gemSet;
    private List<int> colGemArr = new List<int>();
    // The running link of the reveal chain, so a new showGems can stop it.
    private Coroutine gemRoutine;
    /// <summary>
    /// Its length of 32 matches gemNoArr.
    /// </summary>
    private GameObject[] gemArray = new GameObject[32];
    private string[] gemNameArray = new string[] { "GemBlue", "GemGreen", "GemPink", "GemPurple" };
    private int[] gemVlArr = new int[] { 1, 1, 1, 1 };
    /// <summary>
    /// Each entry from 0 to 3 picks a color from gemNameArray for that slot.
    /// </summary>
    private int[] gemNoArr = new int[] { 1,2,2,0,0,0,3,0,2,1,0,0,0,2,2,1,1,2,2,0,0,0,1,2,0,3,0,0,0,2,2,1 };
    // Use this for initialization
    void Start()
    {
        sceneController = Camera.main.GetComponent<SceneController>();
        stoneDoorScript = sceneController.getGameObject("StoneDoorObj").GetComponent<StoneDoorScript>();
        print(gemArray.Length);
        for (int i = 0; i < gemArray.Length; i++)
        {
            // For example, slot 0 (type 1) becomes GemGreen1 and the green counter moves to 2;
            // slots 1 and 2 (type 2) become GemPink1 and GemPink2.
            gemArray[i] = sceneController.getGameObject(gemNameArray[gemNoArr[i]] + gemVlArr[gemNoArr[i]]);
            gemVlArr[gemNoArr[i]] = gemVlArr[gemNoArr[i]] + 1;
            gemArray[i].SetActive(false);
            print("gemArray: " + i +" : "+ gemArray[i]);
        }
       
        mummyGlow = sceneController.getGameObject("MummyGlow");
        smallPuzzle = sceneController.getGameObject("smallPuzzle");
        smallMummy = sceneController.getGameObject("smallMummy");
        mummyGlow.SetActive(false);

    }

    public void showGems()
    {  
        gemSet = true;
        totGemVr = 0;
        gemVr = 0;
        bool[] gemActArr = GameController.controller.getgemActArray();
        colGemArr = new List<int>();
        // Index i in GameController's array refers to slot i here.
        for (int i = 0; i < gemActArr.Length; i++)
        {
            if (gemActArr[i] && !gemArray[i].activeSelf)
            {
                colGemArr.Add(i);
                totGemVr++;
            }
        }
        // The earlier chain is stopped, so it cannot keep running against the rebuilt list and
        // reset counters.
        if (gemRoutine != null)
        {
            StopCoroutine(gemRoutine);
        }
        // If there are no new gems, no chain starts and the completion check is skipped.
        if (totGemVr>0)
        {
            gemRoutine = StartCoroutine(showGem());
        }
    }

    /// <summary>
    /// Becomes true after the first showGems call and is never reset here.
    /// </summary>
    public bool getGemSet()
    {
        return gemSet;
    }

    IEnumerator showGem()
    {
        yield return new WaitForSeconds(0.3f);
        GameController.controller.playSound("Tic");
        gemArray[colGemArr[gemVr]].SetActive(true);
        gemVr++;
        if (gemVr< totGemVr)
        {
            // Each link starts the next one and stores it, so gemRoutine always holds the link
            // that is running.
            gemRoutine = StartCoroutine(showGem());
        }else
        {
            checkmummycomplete();
        }
    }

    void checkmummycomplete()
    {
        bool completed = true;
        // The check stops at the first hidden slot.
        for (int i=0;i<gemArray.Length;i++)
        {
            if (!gemArray[i].activeSelf)
            {
                completed = false;
                break;
            }
        }
        if (completed)
        {
            mummyGlow.SetActive(true);
            // After a 2 s delay, the glow scales to 1.2 over 1 s, and iTween then calls
            // onmummycomplete on this object by name.
            iTween.ScaleTo(mummyGlow, iTween.Hash("x", 1.2f, "y", 1.2f, "easeType", "easeOutCubic", "delay", 2f, "time", 1f, "oncomplete", "onmummycomplete", "oncompletetarget", this.gameObject));
            GameController.controller.playSound("EgyptianLightAndMove");
        }
    }

    public void onmummycomplete()
    {
        // Fades this object and its children to zero over 2 s, then calls mummycomplete.
        iTween.FadeTo(this.gameObject, iTween.Hash("alpha", 0f, "time", 2f, "includechildren", true, "oncomplete", "mummycomplete", "oncompletetarget", this.gameObject));
    }

    public void mummycomplete()
    {
        smallPuzzle.SetActive(false);
        smallMummy.SetActive(false);
        stoneDoorScript.moveStoneDoor();
        sceneController.hideCurrentPopup();
    }
}
