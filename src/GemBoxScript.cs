/*
 * Runs the gem-box puzzle. Each of the eight gems is dragged up or down, and its state is stored
 * by its index in gemArr. When every state matches the ball pattern held by smallBallArea, the box
 * slides down and opens, revealing two bird slots. Placing both birds calls checkBirdComplete
 * twice, which opens the compartment and shows the symbol.
 */
using UnityEngine;

public class GemBoxScript : MonoBehaviour {

	private SceneController sceneController;	
	private SpriteResolver spriteResolver;
	private GameObject[] gemArr=new GameObject[8];
	private smallBallArea smallballArea;
	/// <summary>
	/// Holds one state per gem in gemArr order: 1 for up and 0 for down. All entries start at 0.
	/// </summary>
	private int[] gemDirArr=new int[8];
	private GameObject boxClosed;
	private GameObject s22Key;
	private GameObject boxOpened;
	private GameObject birdOnBox1;
	private GameObject birdOnBox2;
	private GameObject openedCompartment;
	private GameObject symbol;
	private int birdVr;

	void Start () {
		sceneController = Camera.main.GetComponent<SceneController>();		
		spriteResolver= sceneController.getSpriteResolver();
		smallballArea= sceneController.getGameObject("smallBallArea").GetComponent<smallBallArea>();
		boxClosed = sceneController.getGameObject("BoxClosed");
		boxOpened = sceneController.getGameObject("BoxOpened");
		birdOnBox1 = sceneController.getGameObject("BirdOnBox1");
		birdOnBox2 = sceneController.getGameObject("BirdOnBox2");
		openedCompartment=sceneController.getGameObject("OpenedCompartment");
		symbol= sceneController.getGameObject("Symbol");

		boxOpened.SetActive(false);
		openedCompartment.SetActive(false);
		for (int i=0; i < gemArr.Length; i++) {
			gemArr[i]= sceneController.getGameObject("Gem"+(i+1));
			print("gemArr[i]: "+gemArr[i].transform.position);
		}
	}

	public void checkGem(GameObject obj, string dragDirection){
		GameController.controller.playSound("Move");
		int gemIndx=System.Array.IndexOf(gemArr, obj);
		// A gem snaps to one of two fixed heights. Up gives convertHeight(-0.21) with state 1, and
		// any other direction gives convertHeight(-0.67) with state 0.
		float move=-0.67f;
		gemDirArr[gemIndx]=0;
		if(dragDirection=="up"){
			move=-0.21f;
			gemDirArr[gemIndx]=1;
		}	
	
		Vector2 movPos=new Vector2(obj.transform.position.x,spriteResolver.convertHeight(move));
		obj.transform.position=movPos;
		checkSwordComplete();
	}

	public void checkBirdComplete(){
		birdVr++;
		// This fires only on the second call; a third call does not repeat it.
		if(birdVr==2){
			GameController.controller.playSound("BoxOpen");
			openedCompartment.SetActive(true);
			symbol.SetActive(true);
		}
	}

	void checkSwordComplete(){
		bool swordComplete=true;
		int[] ballDrArr= smallballArea.getballDirArr();
		// The loop runs over the ball array's length. Until smallBallArea receives a pattern, its
		// entries are all -1, which never equals a gem state of 0 or 1.
		for (int i=0; i < ballDrArr.Length; i++) {
			print("ballDrArr: "+ballDrArr[i]+" : "+gemDirArr[i]);
			if(ballDrArr[i]!=gemDirArr[i])
				swordComplete=false;		
		}
		if(swordComplete){
			showKey();
		}
	}

	void showKey(){
		GameController.controller.playSound("BoxOpen");
		for (int i=0; i < gemArr.Length; i++) {
			// Turning off the gem colliders stops any further drags once the puzzle is solved.
			gemArr[i].GetComponent<BoxCollider2D>().enabled=false;
		}
		iTween.MoveTo(gameObject, iTween.Hash("y",gameObject.transform.position.y-spriteResolver.convertHeight(1.1f),"easeType","easeOutCubic", "speed",1.0f));
		boxClosed.SetActive(false);
		boxOpened.SetActive(true);
		birdOnBox1.SetActive(true);
		birdOnBox2.SetActive(true);
	}
}
