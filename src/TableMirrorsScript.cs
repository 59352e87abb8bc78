/*
 * Nine table mirrors act as one mirror moving along a row. Only one is shown at a time, starting
 * at index 4, and each click hides it and shows its neighbour, reversing at either end. The
 * mirror-to-frog ray is turned to match, and the frog is told whether the ray is set. Update reads
 * these clicks until setMirrorComplete turns them off.
 */
using UnityEngine;

public class TableMirrorsScript : MonoBehaviour {

	private SceneController sceneController;
	private GameObject rayFromMirrorToFrog;
	private SmallFrogScript smallFrogScript;
	private GameObject[] tableMirrorArr = new GameObject[9];
	/// <summary>
	/// Step direction, +1 or −1. From index 4 it goes to 5, 6, 7 and 8, flips, then runs back to 0
	/// and flips again.
	/// </summary>
	private int mirrorVr = 1;
	private bool swapEnable = true;

	// Use this for initialization
	void Start () {
		sceneController = Camera.main.GetComponent<SceneController>();

		for(int a=0;a<tableMirrorArr.Length;a++)
		{
			tableMirrorArr[a] = sceneController.getGameObject("TableMirror"+(a+1));
			if(a != 4)
			{
				tableMirrorArr[a].SetActive(false);
			}
		}

		rayFromMirrorToFrog = sceneController.getGameObject("RayFromMirrorToFrog");
		smallFrogScript = sceneController.getGameObject("Frog").GetComponent<SmallFrogScript>();
		rayFromMirrorToFrog.SetActive(false);
		print(smallFrogScript);

	}
	
	void Update () 
	{
		if(swapEnable)
		{
			if(Input.GetMouseButtonDown(0))
			{
				GameObject obj = getTouchObject(Input.mousePosition);
				print("obj: " + obj + " : " + System.Array.IndexOf(tableMirrorArr, obj));
				if(obj != null && System.Array.IndexOf(tableMirrorArr, obj) > -1)
				{
					changeMirror(obj);
				}
			}
		}
	}

	public void changeMirror(GameObject obj)
	{
		GameController.controller.playSound("BoxMoveInsideBox");
		int ind = System.Array.IndexOf(tableMirrorArr, obj) + mirrorVr;
		obj.SetActive(false);
		tableMirrorArr[ind].SetActive(true);
		// The angle is 40 − 10×index: index 0 gives 40, index 1 gives 30 and index 8 gives −40, so
		// only index 1 passes the 30-degree test.
		Vector3 rayagl = new Vector3(0,0,(40-(ind*10)));
		rayFromMirrorToFrog.transform.eulerAngles = rayagl;
		print(smallFrogScript + " : " + rayFromMirrorToFrog.transform.eulerAngles.z);

		if (ind == tableMirrorArr.Length-1 || ind == 0)
		{
			mirrorVr *= -1;
		}
		// The test uses rayagl.z rather than the read-back euler angle, and it also needs the ray
		// object to be active.
		if(rayagl.z == 30 && rayFromMirrorToFrog.activeSelf)
		{
			smallFrogScript.setFrogRay(true);
			print("smallFrogScript.setFrogRay");
		}
		else
		{
			smallFrogScript.setFrogRay(false);	
		}
	}

	public void setMirrorComplete()
	{
		swapEnable = false;
	}

	private GameObject getTouchObject(Vector2 pos)
	{
		Vector3 wp = Camera.main.ScreenToWorldPoint(pos);
		Vector2 touchPos = new Vector2(wp.x, wp.y);
		RaycastHit2D hit = Physics2D.Raycast(touchPos, Vector2.zero);
		if (hit)
		{
			return hit.transform.gameObject;
		}
		return null;
	}
}
