/*
 * Runs the four-pot symbol step and then the stone drag. While fewer than four symbols are placed,
 * a click on a pot with the matching "...Inv" item selected consumes that item. The symbol then
 * drops into the pot and fades out. symbolcomplete1 checks the count; on the fourth placement it
 * enables dragging, shows this sprite and hides the "Stone" object. Dragging is driven from Update
 * by one tracked fingerId through stoneMouseDown, stoneOnMouseDrag and stoneOnMouseUp, and the
 * stone slides back on release. The coin collider is on while the stone is held and off again when
 * the slide-back ends.
 */
using UnityEngine;

public class S24StoneScript : MonoBehaviour {
    SceneController sceneController;
    SpriteResolver spriteResolver;	
    InventoryScript invScript;
	BoxCollider2D CoinCldr;
	/// <summary>
	/// stoneid is -1 while no finger holds the stone. stonePotVr counts placed symbols, from 0 up
	/// to 4.
	/// </summary>
	int stoneid=-1,stonePotVr;
    /// <summary>
    /// Becomes true only in symbolcomplete1, once all four symbols are placed.
    /// </summary>
    bool dragSet;
    Vector2 initPos,finalPos,startPos;
    SpriteRenderer sprt;
	GameObject stone;
	GameObject[] stonePotArr = new GameObject[4];
	GameObject[] symbolArray = new GameObject[4];
	/// <summary>
	/// Pot i accepts only the item named symbolNameArr[i] + "Inv"; for example, pot index 1 takes
	/// "VioletSymbolInv".
	/// </summary>
	string[] symbolNameArr = new string[]{"YellowSymbol","VioletSymbol","GreenSymbol","RedSymbol"};
	SpriteRenderer[] symbolSprtArr = new SpriteRenderer[4];
	BoxCollider2D[] symbolColArr = new BoxCollider2D[4];

	
	void Start () 
 	{
	   sceneController = Camera.main.GetComponent<SceneController>();
       invScript = sceneController.getInventoryScript();
	   spriteResolver = sceneController.getSpriteResolver();
	   CoinCldr = sceneController.getGameObject("Coin").GetComponent<BoxCollider2D>();
	   stone = sceneController.getGameObject("Stone");
	   CoinCldr.enabled = false;
	   sprt = this.gameObject.GetComponent<SpriteRenderer>();
	   sprt.enabled = false;
	   for(int i=0; i < stonePotArr.Length; i++)
       {
		   stonePotArr[i] = sceneController.getGameObject("stonePot" + (i+1));
		   symbolArray[i] = sceneController.getGameObject(symbolNameArr[i]);
		   symbolSprtArr[i] = symbolArray[i].GetComponent<SpriteRenderer>();
		   symbolColArr[i] = symbolArray[i].GetComponent<BoxCollider2D>();
	   }
	}
	
	void Update () 
 	{
	   // Once stonePotVr reaches 4, pot clicks are no longer checked.
	   if(stonePotVr < 4 && Input.GetMouseButtonDown(0))
	   {
		GameObject obj = getTouchObject(Input.mousePosition);
		print("obj: " + obj + " : " + System.Array.IndexOf(stonePotArr,obj));	
        int vr = System.Array.IndexOf(stonePotArr,obj);     		
		if(obj != null && vr > -1 && invScript.GetSelectedInv() != null && invScript.GetSelectedInv().name == symbolNameArr[vr] + "Inv")
		{
		  invScript.RemoveFromInventory(invScript.GetSelectedInv());		  
		  // The count rises before symbolcomplete1 runs, so the fourth placement sees 4 there.
		  stonePotVr++;
		  symbolColArr[vr].enabled = false;
		  symbolSprtArr[vr].sortingLayerName = "03";
		  symbolSprtArr[vr].sortingOrder = 3;
		  // The symbol starts 0.6 (converted height) above the pot. The move below lowers it by
		  // the same amount, ending at the pot's y.
		  symbolSprtArr[vr].transform.position = new Vector2(obj.transform.position.x, obj.transform.position.y + spriteResolver.convertHeight(0.6f));
		  symbolArray[vr].SetActive(true);
		  symbolcomplete1();		 
		  iTween.MoveTo(symbolArray[vr],iTween.Hash("y",symbolArray[vr].transform.position.y - spriteResolver.convertHeight(0.6f),"easeType","easeOutCubic","time",0.8f));
		  // The fade's completion callback receives the symbol itself, so symbolcomplete can
		  // deactivate it.
		  iTween.FadeTo(symbolArray[vr],iTween.Hash("alpha",0f,"time",0.6f,"oncomplete","symbolcomplete","oncompletetarget",this.gameObject,"oncompleteparams",symbolArray[vr]));		  
		  symbolArray[vr].GetComponent<iTween>().enabled = true;		  
          GameController.controller.playSound("BoxMoveInsideBox");			 
		}		
	   }
	   
	   // Dragging accepts touch input only, and a single finger holds the stone from Began until
	   // Ended or Canceled.
	   if(dragSet && Input.touchCount > 0)
	   {
        for (int i=0; i<Input.touchCount;i++)
		{
		  // A Began touch claims the stone only if no finger holds it already and the touch lands
		  // on this object.
		  if(Input.GetTouch(i).phase == TouchPhase.Began && stoneid == -1)
          {
			if(getTouchObject(Input.GetTouch(i).position) == this.gameObject)
            {
			  print("stoneid: " + i + " : " + stoneid + " : " + Input.GetTouch(i).fingerId);
			  stoneid = Input.GetTouch(i).fingerId;
			  stoneMouseDown();
		    }
		  }
		  
		  if(Input.GetTouch(i).phase == TouchPhase.Moved)
          {
		    if(stoneid == Input.GetTouch(i).fingerId)
            {
			  print("stoneid: " + i + " : " + stoneid + " : " + Input.GetTouch(i).fingerId);
			  stoneOnMouseDrag();
			}
		  }
		  
		  // Only the holding finger's Ended or Canceled phase releases the stone and starts the
		  // slide-back.
		  if(Input.GetTouch(i).phase == TouchPhase.Ended || Input.GetTouch(i).phase == TouchPhase.Canceled)
          {
		    if(stoneid == Input.GetTouch(i).fingerId)
            {
			  print("stoneid: " + i + " : " + stoneid + " : " + Input.GetTouch(i).fingerId);
			  stoneid = -1;
			  stoneOnMouseUp();
			}
		  }
        }			
	   }	
	}
	
	void stoneMouseDown()
    {	
	   if(dragSet)
       {
		  // The coin collider stays on only while the stone is held; stonecomplete and
		  // symbolcomplete1 turn it off.
		  CoinCldr.enabled = true;
		  // A slide-back still running from the last release stops, so it neither moves the held
		  // stone nor hides the coin.
		  Destroy(GetComponent<iTween>());
          initPos = Camera.main.ScreenToWorldPoint (Input.mousePosition);
		  startPos = initPos;
		  GameController.controller.playSound("BoxWoodSlide");
	   }
    }
	
	void stoneOnMouseDrag()
    {		
	   if(dragSet)
       {
	      finalPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);		  
		  // Only the vertical delta is used. For example, y at 1.0 plus a delta of 0.3 gives 1.3,
		  // which is clamped to the converted upper bound of 1.1. x stays unchanged.
		  Vector2 pos = finalPos - initPos;	
          pos.y = Mathf.Clamp(this.gameObject.transform.position.y + pos.y,spriteResolver.convertHeight(-0.264f),spriteResolver.convertHeight(1.1f));		  
	      Vector2 point = new Vector2(this.gameObject.transform.position.x,pos.y);
          this.gameObject.transform.position = point;
		  // Storing the last position makes the next frame's delta relative to this frame.
		  initPos = finalPos;
	   }
	}
	
	void stoneOnMouseUp()
    {
	   if(dragSet)
       {
         GameController.controller.playSound("Move");
		 // The stone eases to a converted y of 0.25 over 4 seconds; stonecomplete then turns the
		 // coin collider off.
		 iTween.MoveTo(this.gameObject,iTween.Hash("y",spriteResolver.convertHeight(0.25f),"easeType","easeOutCubic","time",4f,"oncomplete","stonecomplete","oncompletetarget",this.gameObject));		 
	   }
	}
	
	public void stonecomplete()
    {
		CoinCldr.enabled = false;
	}
	
	void symbolcomplete1()
    {
		// This runs on every placement, so the coin collider is turned off each time a symbol goes
		// in.
		CoinCldr.enabled = false;
		if(stonePotVr == 4)
        {
			dragSet = true;
			sprt.enabled = true;
			stone.SetActive(false);
		}
	}
	
	public void symbolcomplete(GameObject obj)
    {
		obj.SetActive(false);
		GameController.controller.playSound("StoneHighlight");
	}
	
    private GameObject getTouchObject( Vector2 pos) 
	{
       Vector3 wp = Camera.main.ScreenToWorldPoint(pos);
       Vector2 touchPos = new Vector2(wp.x, wp.y);
       RaycastHit2D hit = Physics2D.Raycast(touchPos, Vector2.zero);
       if(hit)
         return hit.transform.gameObject;
       return null;
    }	
}
