/*
 * Runs a 4x4 sliding-tile puzzle. A swipe shifts one row or column by one tile with wrap-around,
 * and once nine checked slots hold the expected tiles, the lock slides off and goes to the
 * inventory. cubicImagesArr is the shared state: its index is the grid slot, and a move only
 * rotates its entries. The four tweens of a move report to cubicMoveComplete, which updates the
 * slots and then validates.
 */
using UnityEngine;
using System.Collections;

public class CubicImagesScript : MonoBehaviour
{
	private SceneController sceneController;
	private SpriteResolver spriteResolver;
	
	/// <summary>
	/// Expected tile numbers, paired by position with the slots in cubicvldIndxArr; an entry of 0
	/// is skipped, so its slot (5) accepts any tile.
	/// </summary>
	private int[] cubicvalidIndxArr = new int[]{5 , 13 , 6 , 12 , 0 , 1 , 2 , 9 , 7};
	private int[] cubicvldIndxArr = new int[]{0 , 1 , 2 , 4 , 5 , 6 , 8 , 9 , 10};
	/// <summary>
	/// Slot i is in row i/4 and column i%4.
	/// </summary>
	private ArrayList cubicImagesArr = new ArrayList();

	private ArrayList cubicsArr;

	private int cubicsSize = 4;
	/// <summary>
	/// Size of one tile, read from the first tile's sprite bounds; every move shifts tiles by
	/// exactly this amount.
	/// </summary>
	private Vector3 cubicImagesSize;

	private int cubicsMoved;
	private InventoryScript invScript;

	private GameObject lockOnStage;
	private GameObject mask;
	private GameObject lockSlide;
	private GameObject bgForLock;
	private GameObject lockZoomed;
	private GameObject lockToInv;
	private GameObject doorClosed;

	/// <summary>
	/// Cleared when a move starts and set again only if validation fails, so it stays false once
	/// the puzzle is solved.
	/// </summary>
	private bool cubicMoveEnabled = true;

	// Use this for initialization
	void Start ()
	{
		sceneController = Camera.main.GetComponent<SceneController>();
		spriteResolver = sceneController.getSpriteResolver ();
		
		for(int i = 0 ; i < 16 ; i++){
			cubicImagesArr.Add(sceneController.getGameObject("Icon" + (i + 1)));
			if(cubicImagesSize.x == 0){
				cubicImagesSize = ((GameObject)cubicImagesArr[i]).GetComponent<SpriteRenderer>().bounds.size;
			}
		}

		invScript = sceneController.getInventoryScript();

		lockOnStage = sceneController.getGameObject ("LockOnStage");
		mask = sceneController.getGameObject ("Mask");
		lockSlide = sceneController.getGameObject ("LockSlide");
		bgForLock = sceneController.getGameObject ("BgForLock");
		lockZoomed = sceneController.getGameObject("LockZoomed");
		lockToInv = sceneController.getGameObject("LockToInv");
		doorClosed = sceneController.getGameObject("doorClosed");

		print (lockToInv);
	}

	public void moveCubics(GameObject obj , string dir){
		print ("moveCubics: " + obj + " : " + dir);
		// A swipe that arrives while a move is still animating is ignored.
		if(cubicMoveEnabled){
			cubicMoveEnabled = false;

			int indx = cubicImagesArr.IndexOf(obj);

			cubicsArr = new ArrayList();

			// Example: a left swipe on slot 6 collects slots 4 to 7 (i/4 = 1); an up swipe
			// collects 2, 6, 10 and 14 (i%4 = 2).
			for(int i = 0 ; i < cubicImagesArr.Count ; i++){
				if(dir == "left" || dir == "right"){
					if(i/cubicsSize == indx/cubicsSize){
						cubicsArr.Add(cubicImagesArr[i]);
					}
				}else{
					if(i % cubicsSize == indx % cubicsSize){
						cubicsArr.Add(cubicImagesArr[i]);
					}
				}
			}

			setCubicsPosition(dir);

			GameController.controller.playSound("RopePull");
		}
	}

	void setCubicsPosition(string dir){
		print (dir + " : " + ((GameObject)cubicsArr[cubicsSize-1]).transform.position.x + " : " + ((GameObject)cubicsArr[cubicsSize-1]));
		// If the end tile has passed the limit for this direction, it is first moved to the far
		// side so the line wraps; in every direction, the tile moved is the last one in cubicsArr.
		if(dir == "left"){
			if(((GameObject)cubicsArr[cubicsSize-1]).transform.position.x < spriteResolver.convertWidth(0.3f)){
				shuffleEndCubics((GameObject)cubicsArr[cubicsSize-1] , dir);
			}
		}
		if(dir == "right"){
			if(((GameObject)cubicsArr[0]).transform.position.x > spriteResolver.convertWidth(-0.6f)){
				shuffleEndCubics((GameObject)cubicsArr[cubicsSize-1] , dir);
			}
		}

		if(dir == "up"){
			if(((GameObject)cubicsArr[cubicsSize-1]).transform.position.y > spriteResolver.convertHeight(-0.4f)){
				shuffleEndCubics((GameObject)cubicsArr[cubicsSize-1] , dir);
			}
		}
		if(dir == "down"){
			if(((GameObject)cubicsArr[0]).transform.position.y < spriteResolver.convertHeight(0.5f)){
				shuffleEndCubics((GameObject)cubicsArr[cubicsSize-1] , dir);
			}
		}
		// Reset before the tweens start; each tween calls cubicMoveComplete with dir when it
		// finishes.
		cubicsMoved = 0;
		for(int i = 0 ; i < cubicsArr.Count ; i++){
			Vector2 pos = new Vector2(((GameObject)cubicsArr[i]).transform.position.x ,((GameObject)cubicsArr[i]).transform.position.y);
			if(dir == "left"){
				pos.x -=cubicImagesSize.x;
			}
			if(dir == "right"){
				pos.x +=cubicImagesSize.x;
			}
			if(dir == "up"){
				pos.y +=cubicImagesSize.y;
			}
			if(dir == "down"){
				pos.y -=cubicImagesSize.y;
			}

			iTween.MoveTo(((GameObject)cubicsArr[i]) , iTween.Hash("x" , pos.x , "y" , pos.y , "easeType" , "easeOutCubic"  , "speed" , 1.0f , "oncomplete" , "cubicMoveComplete" , "oncompletetarget" , this.gameObject , "oncompleteparams" , dir));
		}
	}

	public void cubicMoveComplete(string dir){
		cubicsMoved++;
		// Only the fourth completion acts, so slots change once per move, after every tile has
		// stopped.
		if(cubicsMoved == cubicsSize){
			shuffleCubics(dir);
			validateCubicMove();
		}
	}

	void shuffleEndCubics(GameObject obj , string dir){
		print ("shuffleEndCubics");
		Vector2 pos = new Vector2(obj.transform.position.x ,obj.transform.position.y);
		if(dir == "left"){
			pos.x = spriteResolver.convertWidth(0.478f);
		}
		if(dir == "right"){
			pos.x = spriteResolver.convertWidth(-0.934f);
		}
		if(dir == "up"){
			pos.y = spriteResolver.convertHeight(-0.706f);
		}
		if(dir == "down"){
			pos.y = spriteResolver.convertHeight(0.778f);
		}

		obj.transform.position = pos;
	}

	/// <summary>
	/// tempArr holds the line's slot numbers. For right or down, slots holding A,B,C,D become
	/// D,A,B,C; for left or up, they become B,C,D,A.
	/// </summary>
	void shuffleCubics(string dir){
		int[] tempArr = new int[cubicsSize];
		for(int i = 0 ; i < cubicsArr.Count ; i++){
			tempArr[i] = cubicImagesArr.IndexOf(cubicsArr[i]);
		}

		GameObject swapObj = cubicsArr[0] as GameObject;
		if(dir == "right" || dir == "down"){
			swapObj = cubicsArr[cubicsSize-1] as GameObject;
			for(int j = cubicsArr.Count - 1 ; j >= 0 ; j--){
				if(j > 0){
					cubicImagesArr[tempArr[j]] = cubicImagesArr[tempArr[j-1]];
				}else{
					cubicImagesArr[tempArr[j]] = swapObj;
				}
			}
		}else{
			for(int j = 0 ; j < cubicsArr.Count ; j++){
				if(j < cubicsSize-1){
					cubicImagesArr[tempArr[j]] = cubicImagesArr[tempArr[j+1]];
				}else{
					cubicImagesArr[tempArr[j]] = swapObj;
				}
			}
		}
	}

	/// <summary>
	/// Stops at the first wrong slot; a mismatch re-enables swipes, and success starts the lock
	/// animation.
	/// </summary>
	void validateCubicMove(){
		bool validatePass = true;
		for(int i = 0 ; i < cubicvalidIndxArr.Length ; i++){
			if(cubicvalidIndxArr[i] != 0){
				if(((GameObject)cubicImagesArr[cubicvldIndxArr[i]]).name != "Icon" + cubicvalidIndxArr[i]){
					print ("cubicImagesArr: " + ((GameObject)cubicImagesArr[cubicvldIndxArr[i]]).name + " : " + "Icon" + cubicvalidIndxArr[i]);
					validatePass = false;
					break;
				}
			}
		}

		if(validatePass){
			moveLock();
		}else{
			cubicMoveEnabled = true;
		}
	}

	void moveLock(){
		GameController.controller.playSound("Unlock");

		// Hides row 3 and column 3 (slots 3, 7, 11 and 12 to 15), which leaves exactly the nine
		// checked slots visible.
		for(int i = 0 ; i < cubicImagesArr.Count ; i++){
			if(i/cubicsSize == 3 || i % cubicsSize == 3){
				((GameObject)cubicImagesArr[i]).SetActive(false);
			}
		}

		mask.SetActive(false);
		sceneController.ResetBackbtn (false);

		iTween.MoveTo(lockSlide , iTween.Hash("x" , spriteResolver.convertWidth(-0.1f) , "time" , 3.0f , "includechildren" , true , "easeType" , "easeOutCubic"  , "speed" , 1.0f , "oncomplete" , "lockSlideComplete" , "oncompletetarget" , this.gameObject));
	}

	public void lockSlideComplete(){
		sceneController.ResetBackbtn (true);
		sceneController.hideShowBackbtn (false);

		// Waits one second, then fades the lock background and its children over two seconds
		// before bgForLockComplete runs.
		StartCoroutine(HidebgForLock());
	}

	IEnumerator HidebgForLock(){
		yield return new WaitForSeconds (1);

		iTween.FadeTo(bgForLock , iTween.Hash("alpha" , 0.0f , "time" , 2.0f , "includechildren" , true , "oncomplete" , "bgForLockComplete" , "oncompletetarget" , this.gameObject));
	}

	/// <summary>
	/// Removes the lock from the stage, adds it to the inventory with lockZoomed, and closes the
	/// popup.
	/// </summary>
	void bgForLockComplete(){
		lockOnStage.SetActive (false);
		invScript.AddToInventory (lockToInv ,lockZoomed);
		sceneController.hideShowBackbtn (true);
		sceneController.hideCurrentPopup ();
	}
}
