/*
 * Builds the level select strip. It finds 32 level buttons and gems, shows each gem from a saved
 * flag, and clones a lock over each level after the completed one while turning off that level's
 * collider. It then places the strip on the page holding the relevant level, at three levels a
 * page. In Update a tap loads the tapped level or tweens the strip one page left or right. The
 * completed level comes from a string whose number starts at index 5.
 */
using UnityEngine;

public class LevelsScript : MonoBehaviour {
	
	private GameObject[] levelArr = new GameObject[32];
	private BoxCollider2D[] levelColArr = new BoxCollider2D[32];
	private GameObject[] levelGemArr = new GameObject[32];
	/// <summary>
	/// There are only 30 locks, so every lock access checks i &lt; levelLockArr.Length, and levels
	/// 31 and 32 never get a lock.
	/// </summary>
	private GameObject[] levelLockArr = new GameObject[30];
	private SceneController sceneController;
	private SpriteResolver spriteResolver;
	private GameObject levelLeft,levelRight;
	/// <summary>
	/// Page index of the strip; each page shifts its x by convertWidth(-4.29).
	/// </summary>
	private int levelVr;
	/// <summary>
	/// Pairs of object name and sprite name, handed to setSceneDiffSprites at the end of Start; the
	/// two arrows share one sprite.
	/// </summary>
	private string[,] diffTextureArr = new string[,] {{"levelGem1","GemGreensL"},
		                                               {"levelGem2","GemPinkL"},
		                                               {"levelGem3","GemPurpleL"},
		                                               {"levelGem4","GemPurpleL"},
		                                               {"levelGem5","GemPinkL"},
		                                               {"levelGem32","GemPurpleL"},
		                                               {"levelGem31","GemPurpleL"},
		                                               {"levelGem30","GemGreensL"},
		                                               {"levelGem29","GemBlueL"},
		                                               {"levelGem28","GemGreensL"},
		                                               {"levelGem27","GemPinkL"},
		                                               {"levelGem26","GemGreensL"},
		                                               {"levelGem25","GemGreensL"},
		                                               {"levelGem24","GemPinkL"},
		                                               {"levelGem23","GemPinkL"},
		                                               {"levelGem22","GemPurpleL"},
		                                               {"levelGem21","GemBlueL"},
		                                               {"levelGem20","GemBlueL"},
		                                               {"levelGem19","GemPinkL"},
		                                               {"levelGem18","GemGreensL"},
		                                               {"levelGem17","GemPinkL"},
		                                               {"levelGem16","GemBlueL"},
		                                               {"levelGem15","GemBlueL"},
		                                               {"levelGem14","GemBlueL"},
		                                               {"levelGem13","GemPurpleL"},
		                                               {"levelGem12","GemGreensL"},
		                                               {"levelGem11","GemBlueL"},
		                                               {"levelGem10","GemPurpleL"},
		                                               {"levelGem9","GemGreensL"},
		                                               {"levelGem8","GemGreensL"},
		                                               {"levelGem7","GemBlueL"},
		                                               {"levelGem6","GemPinkL"},
		                                               {"LevelLeft","BackBtn"},
		                                               {"LevelRight","BackBtn"},
	};



	void Start () {
		sceneController = Camera.main.GetComponent<SceneController>();
		spriteResolver = sceneController.getSpriteResolver();
		levelLeft = sceneController.getGameObject ("LevelLeft");
		levelRight = sceneController.getGameObject ("LevelRight");

		bool[] gemActArray = GameController.controller.getgemActArray ();
		string cmpltLvl = GameController.controller.getcompletedLevel ();
		// The characters from index 5 onward are parsed as a 0-based index. For example, a string
		// "Level7" gives curIndx 7, which leaves Level1 to Level8 open.
		int curIndx = int.Parse (cmpltLvl.Substring (5));
		for (var i=0;i < levelArr.Length;i++) {						
			levelArr[i] = sceneController.getGameObject("Level"+(i+1));
			levelGemArr[i] = sceneController.getGameObject("levelGem"+(i+1));

						if (i == 0) {
								 // The scene's single LevelLock serves as the template for every
								 // other lock.
								 levelLockArr [i] = sceneController.getGameObject ("LevelLock");
								} else if (i < levelLockArr.Length) {
										// Each clone takes its level's x and the template's y. It
										// is parented to this strip so it scrolls with the levels.
										Vector2 vect2 = new Vector2 (levelArr [i].transform.position.x, 
				                             levelLockArr [0].transform.position.y);
										levelLockArr [i] = Instantiate (levelLockArr [0], vect2, Quaternion.Euler (0, 0, 0)) as GameObject;
										levelLockArr [i].transform.parent = gameObject.transform;
								}

				// gemActArray needs at least 32 entries, one per level.
				if (gemActArray [i]) {
						levelGemArr [i].SetActive (true);
				} else {
						levelGemArr [i].SetActive (false);				
				}
				
						if (i < levelColArr.Length) {
					levelColArr [i] = levelArr [i].GetComponent<BoxCollider2D> ();				
					// A disabled collider is missed by the raycast in Update, so a locked level
					// can't be tapped; levels at or below curIndx show no lock.
					if (i > curIndx) {
								levelColArr [i].enabled = false;
						if(i < levelLockArr.Length) {
							levelLockArr[i].SetActive(true);
						}
						} else if(i < levelLockArr.Length) {
								levelLockArr[i].SetActive(false);
				}			
			}
		}
				


		// The page follows curIndx on the first visit and curLvl on every later one, because
		// levelInit is set here.
		int curLvl = GameController.controller.getCurrentLevel ();
		int curVr;
		if (GameController.controller.levelInit) {
			curVr = curLvl;		
		} else {
			curVr = curIndx;
			GameController.controller.levelInit=true;
		}
		// Three levels a page, so curVr 7 gives page 2 by integer division.
		levelVr = curVr/3;
		print("curlvl: "+curVr+" : "+levelVr+" : "+curLvl);
		// When curLvl is a positive multiple of 3, the page steps back one. For example, curLvl 6
		// gives 6/3 = 2 and then page 1, so level 6 shows on the page of levels 4 to 6. The test
		// reads curLvl even when curVr came from curIndx.
		if (curLvl > 0 && (curLvl % 3)==0) {
			levelVr--;
		}	
		// Each page moves the strip by convertWidth(-4.29), the same x that moveLevels tweens to.
		gameObject.transform.position = new Vector2((levelVr*(spriteResolver.convertWidth(-4.29f))),
		                                            gameObject.transform.position.y);

		sceneController.setSceneDiffSprites (diffTextureArr);
	}



	// Update is called once per frame
	void Update () {
		// Only the frame the button goes down counts, so holding the press doesn't repeat it.
		if (Input.GetMouseButtonDown (0)) {
						GameObject obj = getTouchObject ((Vector2)Input.mousePosition);
			
			print("obj: "+obj+" : "+System.Array.IndexOf(levelArr,obj));

			int indx = System.Array.IndexOf(levelArr,obj);
			// Only the 32 level buttons yield an index, and indx+1 is passed as the 1-based level
			// number.
			if (obj != null && indx > -1) {
				GameController.controller.playSound("Touch");
					sceneController.LoadLevel (indx+1);
				}
			// The left arrow stops at page 0.
			if (obj == levelLeft && levelVr > 0) {
				levelVr--;
				moveLevels();
				GameController.controller.playSound("Click");
			}
			// Paging right stops at page 10, the last of the 32 levels at three a page.
			if (obj == levelRight && levelVr < 10) {
				levelVr++;
				moveLevels();
				GameController.controller.playSound("Click");
			}
				}
	}

	/// <summary>
	/// Disables the collider of every level above the completed index again. It needs Start to have
	/// filled levelColArr first, and it neither re-enables colliders nor changes locks.
	/// </summary>
	public void resetLevels () {
		string cmpltLvl = GameController.controller.getcompletedLevel ();
		int curIndx = int.Parse (cmpltLvl.Substring (5));
		for (var i=0;i < levelColArr.Length;i++) {	
			if (i > curIndx) {
				levelColArr [i].enabled = false;
			}
				}
	}

	/// <summary>
	/// Tweens the strip over 2 seconds with ease-out cubic to the x that Start would set for this
	/// page.
	/// </summary>
	private void moveLevels () {
		iTween.MoveTo(gameObject,iTween.Hash("x",levelVr*(spriteResolver.convertWidth(-4.29f)),"easeType","easeOutCubic","time",2f));
	}

	/// <summary>
	/// Converts the screen point to world space and casts a zero-length ray there. It returns the
	/// object whose enabled collider is under the point, or null.
	/// </summary>
	private GameObject getTouchObject (Vector2 pos) {
		Vector3 pos3 = Camera.main.ScreenToWorldPoint(pos);
		Vector2 pos2 = new Vector2 (pos3.x,
		                            pos3.y);

		RaycastHit2D hit = Physics2D.Raycast(pos2,Vector2.zero);
		if (hit) {
			return hit.transform.gameObject;
		} else {
			return null;		
		}
	}
}
