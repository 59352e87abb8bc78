/*
 * Spins a wheel that also drifts left and right, and tracks two pots that break in three stages,
 * one stage each time PotScript reports a drop. At start one of the two pot names is picked at
 * random. The third drop of that pot reveals the S5Key object and enables the S1DoorClosed
 * collider. The third drop of the other pot reveals the gem if it was not already collected. A
 * fully broken pot then fades out and is deactivated through removePot.
 */
using UnityEngine;
using System.Collections;

public class WheelScript : MonoBehaviour {

    private SceneController sceneController;
    private SpriteResolver spriteResolver;
    private Transform pivot;
    private float xVal;
    GameObject s5Key;
    GameObject gem;    
    private BoxCollider2D s1DoorClosedCol;
    /// <summary>
    /// Break stages per pot: pot3, pot4 and PP1 for Pot1, and pot5, pot6 and PP8 for the other pot.
    /// Each index counts the stages already shown.
    /// </summary>
    GameObject[] potBreak1Arr = new GameObject[3];
    GameObject[] potBreak2Arr = new GameObject[3];
    int pot1index;
    int pot2index;
    private string randPot = string.Empty;
    private string[] potnm = new string[]{"Pot1","pot2"};
    bool gemclctd;
    
    // Use this for initialization
    void Start ()
    {               
        sceneController = Camera.main.GetComponent<SceneController> ();                       
        spriteResolver = sceneController.getSpriteResolver ();
        pivot = transform;
        s5Key = sceneController.getGameObject("S5Key");
        gem = sceneController.getGameObject("Gem008");
        gemclctd = sceneController.gemCollected();
        if(gemclctd==false){
            gem.SetActive(false);
        }
        s1DoorClosedCol = sceneController.getGameObject("S1DoorClosed").GetComponent<BoxCollider2D>();
        s1DoorClosedCol.enabled = false;
        
        for (int i =0; i<potBreak1Arr.Length; i++) {
            if(i<2){
                potBreak1Arr[i] = sceneController.getGameObject("pot"+(i+3)); 
                potBreak2Arr[i] = sceneController.getGameObject("pot"+(i+5));
            }else{
                potBreak1Arr[i] = sceneController.getGameObject("PP1"); 
                potBreak2Arr[i] = sceneController.getGameObject("PP8");
            }
            potBreak1Arr[i].SetActive(false); 
            potBreak2Arr[i].SetActive(false); 
        }
        // Random.Range with int bounds excludes the upper bound, so this picks index 0 or 1.
        randPot= potnm[Random.Range(0, potnm.Length)];
         xVal = spriteResolver.convertWidth(0.02f);
        StartCoroutine (rotateWheel ());
    }    
    
    /// <summary>
    /// Every 0.06 s, turns the wheel and shifts it by xVal, then starts a new copy of itself. xVal
    /// flips sign when x leaves the range, so the wheel bounces between the limits.
    /// </summary>
    IEnumerator rotateWheel ()
    {       
        yield return new WaitForSeconds (0.06f);
        float angle = gameObject.transform.rotation.z-6f;
        pivot.Rotate (new Vector3(0f, 0f, angle)); 
        
        if (pivot.position.x > spriteResolver.convertWidth (0.9f) || pivot.position.x < spriteResolver.convertWidth (-1.2f)) {
            xVal = xVal * -1;           
        }        
        pivot.position = new Vector2 (pivot.position.x + xVal, pivot.position.y);
        StartCoroutine (rotateWheel ());
    }

    public void showPotBroken(GameObject obj){
        if(obj.name=="Pot1"){
            pot1index=changePot(potBreak1Arr,pot1index,  obj);
        }else{
            pot2index=changePot(potBreak2Arr,pot2index,  obj);
        }        
    } 

    /// <summary>
    /// Hides the previous stage (or, at index 0, the intact sprite), shows stage indx and returns
    /// indx + 1. On the third call (indx 2) the pot collider is switched off so the pot cannot be
    /// dragged again, and the reward appears convertWidth(0.2) left of the second stage.
    /// </summary>
    private int changePot(GameObject[] potBreakArr, int indx, GameObject obj){       
         if(indx>0){
             potBreakArr[indx-1].SetActive(false); 
         }else{
            obj.GetComponent<SpriteRenderer>().enabled=false;
         }
         if(indx==2){             
             obj.GetComponent<BoxCollider2D>().enabled=false;
             if(randPot==obj.name){
                 s5Key.SetActive(true);
                 s5Key.transform.position = new Vector2(potBreakArr[indx-1].transform.position.x-spriteResolver.convertWidth(0.2f),s5Key.transform.position.y);
                 s1DoorClosedCol.enabled = true; 
             }else if(gemclctd==false){
                 gem.SetActive(true);
                 gem.transform.position = new Vector2(potBreakArr[indx-1].transform.position.x-spriteResolver.convertWidth(0.2f),gem.transform.position.y);    
             }
             iTween.FadeTo(obj,iTween.Hash("alpha",0f,"delay",2f,"time",2f,"includechildren",true,"oncomplete","removePot","oncompletetarget",gameObject,"oncompleteparams",obj));
         }
         potBreakArr[indx].SetActive(true);              
         indx++;
         return indx;          
    }
    
    public void removePot(GameObject obj){
        obj.SetActive(false);
    }
}
