/*
 * Runs a toggle puzzle with six white gems and six clips. Each click on a white gem, while
 * swapEnable is true, moves up to two clips to their targets in ClipFPosArr. It also returns up to
 * two clips to the start positions recorded in Start, as listed in onArr and offArr. After every
 * click, checkComplete compares all six clips with their targets. When all six match, gem clicks
 * stop and the green gem's collider is switched on.
 */
using UnityEngine;

public class S24PuzzleScript : MonoBehaviour {
    SceneController sceneController;
    SpriteResolver spriteResolver;	
    GameObject[] whiteGemArray = new GameObject[6];
	GameObject[] ClipClosedArray = new GameObject[6];
	BoxCollider2D GreenGemCldr;
	bool swapEnable = true;	
	/// <summary>
	/// Row i lists the clips that gem i closes, with -1 meaning no clip; for example the row for
	/// index 3, {1,3}, sends clips 1 and 3 to their targets.
	/// </summary>
	int[,] onArr = new int[,]{{3,-1},{5,-1},{4,-1},{1,3},{2,0},{0,-1}};
    /// <summary>
    /// Row i lists the clips that gem i sends back to their start positions; the row for index 3 is
    /// {-1,-1}, so that gem only closes clips.
    /// </summary>
    int[,] offArr = new int[,]{{5,-1},{3,0},{1,2},{-1,-1},{1,-1},{5,1}};
	Vector2[] ClipIPosArr = new Vector2[6];
	/// <summary>
	/// Target x and y for each clip, before conversion through spriteResolver.
	/// </summary>
	float[,] ClipFPosArr = new float[,]{{-0.254f, 0.577f}, {0.098f, 0.371f}, {0.106f, -0.064f}, {-0.266f, -0.27f}, {-0.635f, -0.05f}, {-0.634f, 0.379f}};

	void Start () 
 	{
	  sceneController = Camera.main.GetComponent<SceneController>();
	  spriteResolver = sceneController.getSpriteResolver();
	  for(int i=0; i < whiteGemArray.Length; i++)
	  {
	      whiteGemArray[i] = sceneController.getGameObject("WhiteGem" + (i + 1));
		  ClipClosedArray[i] = sceneController.getGameObject("ClipClosed" + (i+1));
		  // Start positions are captured in world space, and offArr restores exactly these.
		  ClipIPosArr[i] = ClipClosedArray[i].transform.position;
	  }
	  GreenGemCldr = sceneController.getGameObject("GreenGem").GetComponent<BoxCollider2D>();
	  GreenGemCldr.enabled = false;
	}
	
    void Update () 
 	{
	   if(swapEnable && Input.GetMouseButtonDown(0))
	   {
		GameObject obj = getTouchObject(Input.mousePosition);
		print("obj: " + obj + " : " + System.Array.IndexOf(whiteGemArray,obj));
		if(obj != null && System.Array.IndexOf(whiteGemArray,obj) > -1)
		{
		  changeIcon(obj);
		}
	   }
	}
	
	void changeIcon(GameObject obj)
    {
      GameController.controller.playSound("Click");
	  int vr = System.Array.IndexOf(whiteGemArray,obj);
	  for(int i=0; i < 2; i++)
	  {
		  if(onArr[vr,i] > -1)
            ClipClosedArray[onArr[vr,i]].transform.position = new Vector2(spriteResolver.convertWidth(ClipFPosArr[onArr[vr,i], 0]),spriteResolver.convertHeight(ClipFPosArr[onArr[vr,i], 1]));
          if(offArr[vr,i] > -1)
		    ClipClosedArray[offArr[vr,i]].transform.position = ClipIPosArr[offArr[vr,i]];
	  }
	  checkComplete();
	}
	
	void checkComplete()
    {
	   bool completeSet = true;
	   for(int i=0; i < ClipClosedArray.Length; i++)
       {
	       // Exact float comparison matches because a closed clip was placed by the same
	       // conversion calls. Any one clip away from its target clears completeSet.
	       if(ClipClosedArray[i].transform.position.x != spriteResolver.convertWidth(ClipFPosArr[i,0]) || ClipClosedArray[i].transform.position.y != spriteResolver.convertHeight(ClipFPosArr[i,1]))
           {
		       completeSet = false;
		   }		
	   }
	   if(completeSet)
       {
	       swapEnable = false;
		   GreenGemCldr.enabled = true;
	   }
	}
	
    private GameObject getTouchObject( Vector2 pos) 
	{
       Vector3 wp = Camera.main.ScreenToWorldPoint(pos);
       Vector2 touchPos = new Vector2(wp.x, wp.y);
       // A ray with zero direction reports the collider lying under the point itself.
       RaycastHit2D hit = Physics2D.Raycast(touchPos, Vector2.zero);
       if(hit)
         return hit.transform.gameObject;
       return null;
    }	
}
