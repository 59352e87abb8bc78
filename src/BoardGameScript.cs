/*
 * Runs a sliding-coin puzzle: ten coins sit on a 48-cell board, and the aim is to get all of them
 * onto one target set of cells. Update reads clicks. A click on a coin selects it and shows a glow
 * over it. A click anywhere else while a coin is selected calls moveCoin, which snaps that coin to
 * the first free board cell under the click. coinBlckArr records the cell each coin sits on. After
 * three move attempts, checkCoinComplete either reveals the sword and puts it in the inventory, or
 * calls resetCoins to restore the start layout.
 */
using UnityEngine;

public class BoardGameScript : MonoBehaviour
{
	private SceneController sceneController;
	private InventoryScript invScript;
	private SpriteResolver spriteResolver;
	private GameObject S19Coin1;
	private Vector2 coinPos;
	private GameObject s19SwordZoomed1;
	private GameObject selectdCoin;
	private GameObject s19SwordInv;
	private GameObject s19CoinGlow;
	private bool swordComplete;
	private int moveVr;
	private float coinwdth;
	private float coinhght;
	/// <summary>
	/// Slot i holds the object named S19Coin(i+1), and the same i indexes that coin's cell in
	/// coinBlckArr.
	/// </summary>
	private GameObject[] coinsArr = new GameObject[10];
	/// <summary>
	/// There are 48 cells in 6 rows of 8, and cell n is at row n/8, column n%8, so cell 11 is
	/// {-0.254, 0.682}. Odd rows are shifted right by 0.19 against even rows. Values are passed
	/// through spriteResolver before use.
	/// </summary>
	private float[,] coinPosArr = {{-1.506f, 1.058f}, {-1.152f, 1.058f}, {-0.798f, 1.058f}, {-0.444f, 1.058f}, {-0.090f, 1.058f}, {0.264f, 1.058f}, {0.618f, 1.058f}, {0.9720001f, 1.058f},
		{-1.316f, 0.682f}, {-0.962f, 0.682f}, {-0.608f, 0.682f}, {-0.254f, 0.682f}, {0.1f, 0.682f}, {0.454f, 0.682f}, {0.808f, 0.682f}, {1.162f, 0.682f},
		{-1.506f, 0.306f}, {-1.152f, 0.306f}, {-0.798f, 0.306f}, {-0.444f, 0.306f}, {-0.090f, 0.306f}, {0.264f, 0.306f}, {0.618f, 0.306f}, {0.9720001f, 0.306f},
		{-1.316f, -0.070f}, {-0.962f, -0.070f}, {-0.608f, -0.070f}, {-0.254f, -0.070f}, {0.1f, -0.070f}, {0.454f, -0.070f}, {0.808f, -0.070f}, {1.162f, -0.070f},
		{-1.506f, -0.446f}, {-1.152f, -0.446f}, {-0.798f, -0.446f}, {-0.444f, -0.446f}, {-0.090f, -0.446f}, {0.264f, -0.446f}, {0.618f, -0.446f}, {0.9720001f, -0.446f},
		{-1.316f, -0.822f}, {-0.962f, -0.822f}, {-0.608f, -0.822f}, {-0.254f, -0.822f}, {0.1f, -0.822f}, {0.454f, -0.822f}, {0.808f, -0.822f}, {1.162f, -0.822f},
	};
	/// <summary>
	/// This is the start layout and resetCoins copies it again. Cells 11, 34 and 37 here are not in
	/// the target set, and target cells 18, 21 and 43 are not here, so three correct moves can
	/// solve the puzzle.
	/// </summary>
	int[] coinBlckArr = {11,19,20,26,27,28,34,35,36,37};
	/// <summary>
	/// Only membership counts, so a coin may end on any of these cells in any order.
	/// </summary>
	int[] coinVldBlckArr = {18,19,20,21,26,27,28,35,36,43};

	// Use this for initialization
	void Start()
	{
		sceneController = Camera.main.GetComponent<SceneController>();
		spriteResolver = sceneController.getSpriteResolver();
		invScript = sceneController.getInventoryScript();
		for (int i = 0; i < coinsArr.Length; i++) {
			coinsArr[i] = sceneController.getGameObject("S19Coin"+(i+1));
		}
		string val = string.Empty;
		// coinPosArr.Length counts all 96 floats, so halving it gives the 48 rows. The loop only
		// builds a string to print and leaves the table unchanged.
		for (int i = 0; i<coinPosArr.Length/2; i++){
			val += "{"+(coinPosArr[i,0]-0.223f)+"f,"+(coinPosArr[i,1]+0.069f)+"f},";
		}
		print ("str: " + val);
		s19SwordZoomed1 = sceneController.getGameObject("S19SwordZoomed1");
		s19CoinGlow = sceneController.getGameObject("S19CoinGlow");
		s19SwordInv = sceneController.getGameObject("S19SwordInv");
		s19CoinGlow.SetActive (false);
		s19SwordZoomed1.SetActive(false);
		// These are the coin's width and height in world units, used for both the click rectangle
		// and each cell rectangle in moveCoin.
		coinwdth = spriteResolver.convertWidth (0.33f);
		coinhght = spriteResolver.convertWidth (0.34f);
	}
	
	// Update is called once per frame
	void Update()
	{
		if (!swordComplete){
			if(Input.GetMouseButtonDown(0)){
				GameObject touchedObject = getTouchObject(Input.mousePosition);
				// A click on a coin always selects it, even when another coin is already selected.
				// So a coin can't be dropped onto a cell by clicking the coin that sits there.
				if(touchedObject != null && (System.Array.IndexOf(coinsArr, touchedObject) > -1)){
					selectdCoin = touchedObject;
					s19CoinGlow.transform.position = touchedObject.transform.position;
					s19CoinGlow.SetActive (true);
					GameController.controller.playSound("PieceChange");
				}else{
					if(selectdCoin != null){
						moveCoin (Input.mousePosition);
					}
				}

			}
		}

	}

	private void moveCoin(Vector2 pos){
		GameController.controller.playSound("ButtonClick");
		Vector3 touch = Camera.main.ScreenToWorldPoint (pos);
		Vector2 returnPos = new Vector2 (touch.x, touch.y);
		// This rectangle takes the click point as its corner and extends one coin size in x and y.
		Rect dragArea = new Rect (returnPos.x, returnPos.y, coinwdth, coinhght);
		var inx = System.Array.IndexOf (coinsArr, selectdCoin);
		for (int i = 0; i<48; i++){
			// Cells are tested in table order, so where several cell rectangles overlap the click
			// rectangle, the lowest cell number is taken.
			Rect finalPosArea = new Rect (spriteResolver.convertWidth (coinPosArr[i,0])-coinwdth/2, spriteResolver.convertHeight (coinPosArr[i,1])+coinhght/2, coinwdth, coinhght);
			if (dragArea.Overlaps(finalPosArea)){
				// The test covers the selected coin as well, so clicking on its own cell leaves it
				// in place.
				if (!CkeckCoinPos (spriteResolver.convertWidth (coinPosArr[i,0]), spriteResolver.convertHeight (coinPosArr[i,1]))){
					selectdCoin.transform.position = new Vector2 (spriteResolver.convertWidth (coinPosArr[i,0]), spriteResolver.convertHeight (coinPosArr[i,1]));
					coinBlckArr [inx] = i;
					print ("selectdCoin: " + inx + " : " + i);
				}
				// The first overlapping cell ends the search whether or not it was free.
				break;
			}
		}
		// This counts attempts, not moves. A click over an occupied cell or over no cell still
		// counts, and the third attempt triggers the check.
		moveVr++;
		selectdCoin = null;
		s19CoinGlow.SetActive (false);
		if (moveVr == 3) {
			checkCoinComplete ();
		}
	}

	/// <summary>
	/// Positions are compared with exact float equality. This matches because moveCoin and
	/// resetCoins place coins at the same converted cell values.
	/// </summary>
	private bool CkeckCoinPos(float xval, float yval){
		for (int i = 0; i<coinsArr.Length; i++){
			if (coinsArr[i].transform.position.x == xval){
				if (coinsArr[i].transform.position.y == yval){
					return true;
				}
			}
		}
		return false;
	}

	private void checkCoinComplete(){
		// The flag is set before the check. On success it stays true, so Update ignores further
		// clicks; on failure resetCoins clears it.
		swordComplete = true;
		bool cont = true;
		for (int i = 0; i<coinBlckArr.Length; i++){
			if(System.Array.IndexOf(coinVldBlckArr, coinBlckArr[i]) < 0) {
				cont = false;
				print ("i"+i+" : "+coinBlckArr[i] + " : " +System.Array.IndexOf(coinVldBlckArr, coinBlckArr[i]));
				break;
			}
		}
		print (cont);
		if (cont){
			showSword ();
		}else{
			resetCoins ();
		}
	}

	private void resetCoins(){
		// A fresh array is assigned, so the moves recorded in the old one are dropped and coin i
		// returns to start cell coinBlckArr[i].
		coinBlckArr = new int[]{11,19,20,26,27,28,34,35,36,37};
		for (int i = 0; i < coinsArr.Length; i++) {
			coinsArr [i].transform.position = new Vector2 (spriteResolver.convertWidth (coinPosArr [coinBlckArr [i], 0]), spriteResolver.convertHeight (coinPosArr [coinBlckArr [i], 1]));
		}
		swordComplete = false;
		selectdCoin = null;
		moveVr = 0;
	}

	private void showSword(){
		s19SwordZoomed1.SetActive (true);
		invScript.AddToInventory (s19SwordInv, s19SwordZoomed1);
	}
		
	private GameObject getTouchObject(Vector2 pos){
		var touch = Camera.main.ScreenToWorldPoint(pos);
		var touchPos = new Vector2 (touch.x, touch.y);
		// A ray with zero direction only returns the 2D collider at the point itself. With no
		// collider there, the method returns null.
		RaycastHit2D hitInfo = Physics2D.Raycast(touchPos, Vector2.zero);
		if(hitInfo)
		{
			return hitInfo.transform.gameObject;
		}
		return null;
	}
}
