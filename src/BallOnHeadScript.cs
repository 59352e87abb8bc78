/*
 * Places the ball. A click while the BallInv item is selected swaps this object for the ball on
 * the head and uses up the ball item. It then hides the mirror on the tattoo and adds the zoomed
 * mirror to the inventory as MirrorInv.
 */
using UnityEngine;

public class BallOnHeadScript : MonoBehaviour 
{
	private SceneController sceneController;
	private InventoryScript invScript;
	
	private GameObject ballOnHead;
	private GameObject mirrorZoomed;
	private GameObject keyInv;
	private GameObject mirrorOntattoo;
	

	void Start () 
	{
		sceneController = Camera.main.GetComponent<SceneController>();
		invScript = sceneController.getInventoryScript();
		
		mirrorZoomed = sceneController.getGameObject("MirrorZoomed");
		keyInv = sceneController.getGameObject("MirrorInv");
		ballOnHead = sceneController.getGameObject("BallOnHead");
		mirrorOntattoo = sceneController.getGameObject("MirrorOntattoo");
		ballOnHead.SetActive(false);
		mirrorZoomed.SetActive(false);
	}

	void OnMouseDown()
	{
		// With no item selected, or with any item other than BallInv, the click does nothing.
		if(invScript.GetSelectedInv() != null)
		{
			if(invScript.GetSelectedInv().name == "BallInv" )
			{
				gameObject.SetActive(false);
				ballOnHead.SetActive(true);
				invScript.RemoveFromInventory(invScript.GetSelectedInv());
				mirrorOntattoo.SetActive(false);
				mirrorZoomed.SetActive(true);
				invScript.AddToInventory(keyInv,mirrorZoomed);
			}
		}
		
		
		
		
	}
}
