/*
 * Handles the pot that takes the green gem and the four floating symbols. Start registers the gem,
 * coin and four symbol inventory items, and hides the gem-on-pot, the symbols and their zoomed
 * copies. Clicking the pot with "GreenGemInv" selected and no popup open places the gem and hides
 * the pot top. It also starts showIcons, which reveals one symbol per second and sets each
 * drifting. A click on a drifting symbol hides it and shows its zoomed copy in its place. That
 * copy goes to the inventory with its item.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class smallBottleScript : MonoBehaviour {
    SceneController sceneController;
    SpriteResolver spriteResolver;
	InventoryScript invScript;
	GameObject greenGemOnPot,greenGemInv,coinInv,potTop;
	/// <summary>
	/// Index of the next symbol to reveal; it runs from 0 to 4.
	/// </summary>
	int symbolVr;
	GameObject[] symbolArray = new GameObject[4];
    GameObject[] symbolZoomArray = new GameObject[4];
	GameObject[] symbolInvArray = new GameObject[4];
	string[] symbolNameArr = new string[]{"GreenSymbol","RedSymbol","YellowSymbol","VioletSymbol"};

    void Start () 
 	{
	  sceneController = Camera.main.GetComponent<SceneController>();
      invScript = sceneController.getInventoryScript();	  
	  spriteResolver = sceneController.getSpriteResolver();
	  greenGemOnPot = sceneController.getGameObject("GreenGemOnPot");
	  greenGemInv = sceneController.getGameObject("GreenGemInv");
	  coinInv = sceneController.getGameObject("CoinInv");
	  potTop = sceneController.getGameObject("PotTop");
	  invScript.addInvObject(greenGemInv);
	  invScript.addInvObject(coinInv);
	  greenGemOnPot.SetActive(false);
	  for(int i=0; i < symbolArray.Length; i++)
      {
		   symbolArray[i] = sceneController.getGameObject(symbolNameArr[i]);
		   symbolZoomArray[i]	= sceneController.getGameObject(symbolNameArr[i] + "Zoomed");
		   symbolInvArray[i] = sceneController.getGameObject(symbolNameArr[i] + "Inv");
		   invScript.addInvObject(symbolInvArray[i]);
		   symbolArray[i].SetActive(false);
		   print("symbolZoomArray " + symbolInvArray[i]);
		   symbolZoomArray[i].SetActive(false);
	  }
	}
	
	void OnMouseDown()
    {
	     if(!sceneController.isPopupSet() && invScript.GetSelectedInv() != null && invScript.GetSelectedInv().name == "GreenGemInv")
         {
			 greenGemOnPot.SetActive(true);
			 potTop.SetActive(false);
			 invScript.RemoveFromInventory(invScript.GetSelectedInv());
			 StartCoroutine(showIcons());
		 }
	}
	
	void Update () 
 	{
	   if(!sceneController.isPopupSet() && Input.GetMouseButtonDown(0))
	   {
		GameObject obj = getTouchObject(Input.mousePosition);
		print("obj: " + obj + " : " + System.Array.IndexOf(symbolArray,obj));	
        int vr = System.Array.IndexOf(symbolArray,obj);     		
		if(obj != null && vr > -1)
		{
		  // The symbol's iTween component is turned off before deactivation, which halts its
		  // drift.
		  obj.GetComponent<iTween>().enabled = false;
          obj.SetActive(false);
          // The zoomed copy appears exactly where the symbol was clicked.
          symbolZoomArray[vr].transform.position = obj.transform.position;		  
		  symbolZoomArray[vr].SetActive(true);
          invScript.AddToInventory(symbolInvArray[vr],symbolZoomArray[vr]);		  
		}		
	   }
	}
	
	/// <summary>
	/// Each call waits 1 second, shows symbol symbolVr and increments the index. While fewer than
	/// four symbols are shown, it starts the next call. It then moves the symbol just shown, so
	/// symbols appear at 1, 2, 3 and 4 seconds.
	/// </summary>
	IEnumerator showIcons()
	{
		yield return new WaitForSeconds(1f);
		symbolArray[symbolVr].SetActive(true);
		symbolVr++;
		if(symbolVr < 4)
			StartCoroutine(showIcons());
		moveIcon(symbolArray[symbolVr - 1]);
	}
	
	void moveIcon(GameObject obj)
    {
		// A new random target is drawn for every leg of the drift.
		float xvr = Random.Range(spriteResolver.convertWidth(-2.2f),spriteResolver.convertHeight(1.6f));
		float yvr = Random.Range(spriteResolver.convertWidth(-0.9f),spriteResolver.convertHeight(1.4f));
		// Every 2-second move ends in moveIconcomplete with the same object, which calls moveIcon
		// again. The drift therefore repeats until its tween is stopped.
		iTween.MoveTo(obj,iTween.Hash("x",xvr,"y",yvr,"easeType","easeOutCubic","time",2f,"oncomplete","moveIconcomplete","oncompletetarget",this.gameObject,"oncompleteparams",obj));	
	}
	
	public void moveIconcomplete(GameObject obj)
    {
		moveIcon(obj);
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
