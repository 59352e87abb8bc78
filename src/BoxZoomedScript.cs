/*
 * Holds the 38 items of the zoomed box, found by the names "Object1" to "Object38", together with
 * their renderers in matching order. Dragging stays off until setDragEnable is called. After that,
 * changeSortingOrder puts every item at sorting order 2 and the touched one at 3, so the last item
 * touched is drawn on top.
 */
using UnityEngine;
using System.Collections.Generic;

public class BoxZoomedScript : MonoBehaviour
{
private SceneController sceneController;
private SpriteResolver spriteResolver;
private InventoryScript invScript;

private GameObject rodToOpen;

private List<GameObject> BoxObjectsArr = new List<GameObject>();
/// <summary>
/// Index i here matches index i in BoxObjectsArr, which changeSortingOrder relies on to find the
/// touched item's renderer.
/// </summary>
private SpriteRenderer[] BoxSprieArr = new SpriteRenderer [38];

private bool dragEnable;


// Use this for initialization
void Start ()
	{
    sceneController = Camera.main.GetComponent<SceneController>();
    spriteResolver = sceneController.getSpriteResolver();
    invScript = sceneController.getInventoryScript();

    rodToOpen = sceneController.getGameObject ("RodeToOpene");
	rodToOpen.SetActive (false);
  
    for (int count = 0; count < 38; count ++)
		{
		BoxObjectsArr.Add (sceneController.getGameObject ("Object" + (count + 1)));
		BoxSprieArr [count] = BoxObjectsArr [count].GetComponent<SpriteRenderer>();
		}
	}

// brings the touched object to the front when dragging is enabled
public bool changeSortingOrder (GameObject obj)
	{
	if (dragEnable) 
		{
		// IndexOf returns -1 for an object not in the list; in that case every item is only reset
		// to order 2.
		int index = BoxObjectsArr.IndexOf (obj);
		for (int i = 0; i < BoxSprieArr.Length; i++)
			{
			if (BoxSprieArr [i] != null)
				BoxSprieArr [i].sortingOrder = 2;
			}

		if (index > -1)
			{
			BoxSprieArr [index].sortingOrder = 3;
			}
		}
	return dragEnable;
	}

public void setDragEnable ()
	{
	dragEnable = true;
	}
}
