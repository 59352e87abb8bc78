/*
 * Runs the dust-wiping game. While the cloth item is selected, each mouse press raycasts at the
 * pointer. A hit on one of the 37 dust objects hides that object and counts it down. When the
 * count reaches zero, the cloth is removed from the inventory.
 */
using UnityEngine;

/// <summary>
/// Script to Handle S - 22 Dust Removing Game
/// Only for Scene -22
/// </summary>
public class DustRemove : MonoBehaviour
{

	private SceneController sceneController;
	private InventoryScript invScript;
	private GameObject[] dustArr = new GameObject[37];
	/// <summary>
	/// Dust objects still showing. It starts at the array length.
	/// </summary>
	private int dustvr = 37;

	void Start()
	{
		sceneController = Camera.main.GetComponent<SceneController>();
		invScript = sceneController.getInventoryScript ();
		for(int i=0; i<dustArr.Length; i++)
		{
			if(i == 0)
			{
				// The first dust object has no number in its name; the rest run from Dust1 to
				// Dust36.
				dustArr [i] = sceneController.getGameObject ("Dust");
			}
			else
			{
				dustArr [i] = sceneController.getGameObject ("Dust" + i);
			}
		}
	}  

	void Update()
	{
		if (Input.GetMouseButtonDown (0) && invScript.GetSelectedInv() != null && invScript.GetSelectedInv().name == "ClothToInv") 
		{
			GameObject dragObj = getTouchObject(Input.mousePosition);
			if (dragObj != null && System.Array.IndexOf (dustArr, dragObj) > -1) 
			{
				GameController.controller.playSound ("Dust");
				dragObj.SetActive (false);
				// A hidden object's collider is inactive, so the raycast no longer hits it and
				// each piece is counted once.
				dustvr--;
				if (dustvr == 0)
				{
					invScript.RemoveFromInventory (invScript.GetSelectedInv ());
				}
			}
		}
	}

	private GameObject getTouchObject(Vector2 pos)
	{
		var vv3 = Camera.main.ScreenToWorldPoint(pos);
        Vector2 v2 = new Vector2(vv3.x, vv3.y);
        RaycastHit2D hit = Physics2D.Raycast (v2, Vector2.zero);
        if (hit) {
			return hit.transform.gameObject;
        }
		return null;
	}
}
