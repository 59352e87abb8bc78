/*
 * Runs a looping conveyor of ten mask pieces that scroll left every frame. A piece passing the
 * left limit is placed after its predecessor in the list, so the row wraps around. A piece calls
 * SetmaskPartMove to pause or resume scrolling while it is dragged, and calls removeMaskPart when
 * it is placed. The remaining pieces are then laid out again from the left with wider gaps. When
 * no pieces remain, the key joins the belt. HideBGForMask stops scrolling, disables the piece
 * colliders and fades the background before closing the popup.
 */
using UnityEngine;
using System.Collections.Generic;

public class MaskPartsMoveScript : MonoBehaviour {

    private SceneController sceneController;
    private SpriteResolver spriteResolver; 
    /// <summary>
    /// Parallel lists: MaskPartsWidthtArr[i] is the rendered width of MaskPartsArr[i], so every
    /// removal must take out the same index from both.
    /// </summary>
    private List<GameObject> MaskPartsArr = new List<GameObject>();
    private List<float> MaskPartsWidthtArr = new List<float>();
    private BoxCollider2D[] MaskColArr = new BoxCollider2D[10];
    private GameObject key;
    private bool maskPartMove = true;
    private bool gameCmplt;
    /// <summary>
    /// Gap between neighbouring pieces, widened on each removal.
    /// </summary>
    private float partDist;
    GameObject bGForMask;
    
    // Use this for initialization
    void Start ()
    {
        sceneController = Camera.main.GetComponent<SceneController> ();
        spriteResolver = sceneController.getSpriteResolver (); 
        for (int i=1; i<11; i++) {
            MaskPartsArr.Add(sceneController.getGameObject ("Part"+i));
            MaskPartsWidthtArr.Add(MaskPartsArr[i-1].GetComponent<SpriteRenderer>().bounds.size.x);
            MaskColArr[i-1] = MaskPartsArr[i-1].GetComponent<BoxCollider2D>();
        }
        key = sceneController.getGameObject("key");
        partDist = spriteResolver.convertWidth (0.5f);
        bGForMask = sceneController.getGameObject("BGForMask");
    }

    // Update is called once per frame
    void Update ()
    {				
        if (maskPartMove == true && gameCmplt == false) {
            foreach (GameObject part in MaskPartsArr) {
                part.transform.position = new Vector2 (part.transform.position.x - spriteResolver.convertWidth (0.005f), part.transform.position.y);                 
                // Wrap: the piece goes just right of the previous list entry (the last entry for
                // index 0), centre to centre by half of each width plus partDist. For example,
                // widths 1 and 1.2 with a gap of 0.5 place it 1.6 to the right of that neighbour.
                if (part.transform.position.x < spriteResolver.convertWidth (-2)) {
                    int index = MaskPartsArr.IndexOf(part);     
                    int newIndx = index - 1;
                    if (newIndx == -1) {
                        newIndx = MaskPartsArr.Count - 1;
                    }
                    float xPos = MaskPartsArr[newIndx].transform.position.x + (MaskPartsWidthtArr[newIndx] / 2) + (MaskPartsWidthtArr[index] / 2) + partDist;
                    // With a single entry there is no other neighbour to follow, so it restarts at
                    // a fixed x.
                    if(MaskPartsArr.Count==1){
                        xPos = spriteResolver.convertWidth (1f);
                    }					
                    part.transform.position = new Vector2 (xPos, part.transform.position.y);										
                }
            }
        }
    }
    
    /// <summary>
    /// Returns true only when the state actually changes. MaskPartScript uses this as a lock, so a
    /// second press while a piece is held does nothing.
    /// </summary>
    public bool SetmaskPartMove (bool maskPrtMv)
    {
        if (maskPartMove == maskPrtMv) {
            return false;
        } else {
            maskPartMove = maskPrtMv;
            return true;
        }
    }
	
    public void removeMaskPart (GameObject obj)
    {
	 partDist=partDist+spriteResolver.convertWidth(0.1f);        		 
        int indx = MaskPartsArr.IndexOf (obj);
        MaskPartsArr.Remove (obj);
        MaskPartsWidthtArr.RemoveAt (indx);			
        for (int i =0; i<MaskPartsArr.Count; i++) {
            float xPos = spriteResolver.convertWidth(-1.5f);
            if(i>0){
                xPos = (MaskPartsWidthtArr[i] / 2) +  MaskPartsArr[i-1].transform.position.x + (MaskPartsWidthtArr[i-1] / 2) + partDist; 
            }    
            MaskPartsArr[i].transform.position = new Vector2 (xPos, MaskPartsArr[i].transform.position.y);         
        }
        // Once every piece is placed, the key becomes the belt's only item.
        if (MaskPartsArr.Count==0) {		
            key.SetActive (true);
            MaskPartsArr.Add (key);
            MaskPartsWidthtArr.Add (key.GetComponent<SpriteRenderer> ().bounds.size.x);			
        }
        SetmaskPartMove (true);
        
    }
    public void HideBGForMask(){        
        gameCmplt = true;
        for (int i =0; i<MaskColArr.Length; i++) {
            MaskColArr[i].enabled = false;
        }
        iTween.FadeTo (bGForMask, iTween.Hash ("alpha", 0f, "delay",1f,"time", 2f, "includechildren", true, "oncomplete", "bGForMaskComplete", "oncompletetarget", gameObject));
    }
    
    void bGForMaskComplete(){
        sceneController.hideCurrentPopup();
        iTween.FadeUpdate (bGForMask, iTween.Hash ("alpha", 1f, "time", 0f));
    }    
}
