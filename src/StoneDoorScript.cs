/*
 * Drives the escape sequence through chained iTween moves and completion callbacks. moveStoneDoor
 * lifts the first door and starts the falling dust that Update loops. showBg2 then zooms to the
 * second background, and when its fade ends hideBg2Complete lowers the second door. If that door
 * lands before an exit click, Stuck appears; showClimax instead fades out the dust and reveals
 * Congrats and Escaped.
 */
using UnityEngine;
using System.Collections;

public class StoneDoorScript : MonoBehaviour
{
		private SceneController sceneController;
		private SpriteResolver spriteResolver;

		private GameObject exitPath;
		private GameObject bgBack;
		private GameObject bg2;
		private GameObject stoneDoor02;
		private GameObject climaxBg;
		private GameObject stoneDoor;
		private GameObject stuck;
		private GameObject congrats;
		private GameObject escaped;

		private bool dustSet;
		private bool exitClicked;
		/// <summary>
		/// Dust1..Dust12; index x falls until dustyArr[x], then resets to dustPosyArr[x % 6], so
		/// indexes 0-5 and 6-11 share reset heights.
		/// </summary>
		private GameObject[] dustArray = new GameObject[12];

		/// <summary>
		/// Lower limits, compared as negative heights; e.g. index 4 wraps after passing -12
		/// converted.
		/// </summary>
		private float[] dustyArr = new float[]{4f, 4.8f, 5.6f, 7.2f, 12f, 4.8f, 4f, 4.8f, 5.6f, 7.2f, 12f, 4.8f};
		private float[] dustPosyArr = new float[]{3.45f, 3.92f, 4.24f, 4.89f, 7.22f, 3.92f};

		// Use this for initialization
		void Start ()
		{
				sceneController = Camera.main.GetComponent<SceneController> ();
				spriteResolver = sceneController.getSpriteResolver ();

				exitPath = sceneController.getGameObject ("ExitPath");
				bgBack = sceneController.getGameObject ("BGBack");
				stoneDoor = sceneController.getGameObject ("StoneDoor");

				bg2 = sceneController.getGameObject ("BG2");
				stoneDoor02 = sceneController.getGameObject ("StoneDoor02");

				climaxBg = sceneController.getGameObject ("ClimaxBg");

				stuck = sceneController.getGameObject ("Stuck");
				congrats = sceneController.getGameObject ("Congrats");
				escaped = sceneController.getGameObject ("Escaped");

				stuck.SetActive (false);
				congrats.SetActive (false);
				escaped.SetActive (false);

				// Both start fully transparent so dustComplete can fade them in from zero.
				iTween.FadeUpdate (congrats, iTween.Hash ("alpha", 0f, "time", 0f));
				iTween.FadeUpdate (escaped, iTween.Hash ("alpha", 0f, "time", 0f));
				for (int x=0; x< dustArray.Length; x++) {
						dustArray [x] = sceneController.getGameObject ("Dust" + (x+1));
						if (x < 6) {
								print ("dustArray i: " + x + " : " + dustArray [x].transform.position.y);
						}
				}

				exitPath.SetActive (false);
		}

		void Update ()
		{
				// While dustSet is on, each dust drops 0.1 converted per frame; once below its
				// limit it jumps back to its reset height, e.g. index 10 returns to 7.22.
				if (dustSet) {
						for (int x=0; x< dustArray.Length; x++) {
								dustArray [x].transform.position = new Vector2 (dustArray [x].transform.position.x, dustArray [x].transform.position.y - spriteResolver.convertHeight (0.1f));
								if (dustArray [x].transform.position.y < - spriteResolver.convertHeight (dustyArr [x])) {
										print ("dustArray i: " + x + " : " + dustArray [x].transform.position.y);
										dustArray [x].transform.position = new Vector2 (dustArray [x].transform.position.x, spriteResolver.convertHeight (dustPosyArr [x % 6]));	
								}
						}
				}
		}

		/// <summary>
		/// Records an exit click so stoneDoor02Complete skips the Stuck message.
		/// </summary>
		public void setexitClicked ()
		{
				exitClicked = true;
		}

		/// <summary>
		/// Hides the inventory and lifts the door by 2 converted over 10 seconds; stoneDoorComplete
		/// then hides it. exitClicked is cleared so only a new click counts.
		/// </summary>
		public void moveStoneDoor ()
		{
				dustSet = true;
				sceneController.hideshowInventory (false);
				iTween.MoveTo (stoneDoor, iTween.Hash ("y", stoneDoor.transform.position.y + spriteResolver.convertHeight (2f), "easeType", "easeOutCubic", "time", 10f, "oncomplete", "stoneDoorComplete", "oncompletetarget", this.gameObject));
				exitPath.SetActive (true);
				exitClicked = false;

				GameController.controller.playSound ("WallSlideLastScene");
				GameController.controller.playMusic ("DustFalling");
		}

		public void stoneDoorComplete ()
		{
				stoneDoor.SetActive (false);
		}

		/// <summary>
		/// Zooms the first background to scale 2 while bg2 grows to 1 and climaxBg to 0.5, both
		/// moving toward centre; the exit click is recorded first.
		/// </summary>
		public void showBg2 ()
		{
				print ("showBg2");
				exitClicked = true;
				iTween.ScaleTo (bgBack, iTween.Hash ("x", 2f, "y", 2f, "easeType", "easeOutCubic", "time", 2f));
				iTween.ScaleTo (bg2, iTween.Hash ("x", 1f, "y", 1f, "easeType", "easeOutCubic", "time", 2f));
				iTween.ScaleTo (climaxBg, iTween.Hash ("x", 0.5f, "y", 0.5f, "easeType", "easeOutCubic", "time", 2f));
				iTween.MoveTo (bg2, iTween.Hash ("x", spriteResolver.convertWidth (0f), "y", spriteResolver.convertHeight (0f), "easeType", "easeOutCubic", "time", 2f));
				iTween.MoveTo (climaxBg, iTween.Hash ("x", spriteResolver.convertWidth (0.039f), "y", spriteResolver.convertHeight (0.318f), "easeType", "easeOutCubic", "time", 2f));

				StartCoroutine (hideBg1 ());
		}

		/// <summary>
		/// One second into the 2-second zoom, fades the first background out and bg2 in; bg2's fade
		/// calls hideBg2Complete.
		/// </summary>
		IEnumerator hideBg1 ()
		{
				yield return new WaitForSeconds (1f);
				iTween.FadeTo (bgBack, iTween.Hash ("alpha", 0f, "time", 2f, "easeType", "easeOutCubic"));
				iTween.FadeTo (bg2, iTween.Hash ("alpha", 1f, "time", 2f, "easeType", "easeOutCubic", "oncomplete", "hideBg2Complete", "oncompletetarget", this.gameObject));
		}

		/// <summary>
		/// Lowers the second door by 1.281 converted over 20 seconds; exitClicked is cleared here
		/// and checked when the move ends.
		/// </summary>
		public void hideBg2Complete ()
		{
				GameController.controller.playSound ("WallSlideLastScene");
				iTween.MoveTo (stoneDoor02, iTween.Hash ("y", stoneDoor02.transform.position.y - spriteResolver.convertHeight (1.281f), "easeType", "easeOutCubic", "time", 20f, "oncomplete", "stoneDoor02Complete", "oncompletetarget", this.gameObject));
				exitPath.SetActive (true);
				exitClicked = false;
		}

		/// <summary>
		/// Hides the exit path once the door is down; Stuck shows only if no exit click arrived
		/// during the descent.
		/// </summary>
		public void stoneDoor02Complete ()
		{
				exitPath.SetActive (false);
				if (!exitClicked) {
						stuck.SetActive (true);
				}
		}

		/// <summary>
		/// Zooms bg2 to scale 2 while climaxBg grows to full size at centre; hideBg2 fades bg2 and
		/// the dust a second later.
		/// </summary>
		public void showClimax ()
		{
				exitClicked = true;
				iTween.ScaleTo (bg2, iTween.Hash ("x", 2f, "y", 2f, "easeType", "easeOutCubic", "time", 2f));
				iTween.ScaleTo (climaxBg, iTween.Hash ("x", 1f, "y", 1f, "easeType", "easeOutCubic", "time", 2f));
				iTween.MoveTo (climaxBg, iTween.Hash ("x", spriteResolver.convertWidth (0f), "y", spriteResolver.convertHeight (0f), "easeType", "easeOutCubic", "time", 2f));

				StartCoroutine (hideBg2 ());

		}

		/// <summary>
		/// Dust scrolling stops before the fades; only indexes 5 to 11 carry the dustComplete
		/// callback.
		/// </summary>
		IEnumerator hideBg2 ()
		{
				yield return new WaitForSeconds (1f);
				iTween.FadeTo (bg2, iTween.Hash ("alpha", 0f, "time", 1f, "easeType", "easeOutCubic"));
				dustSet = false;
				for (int x = 0; x < dustArray.Length; x++) {
						if (x < 5) {
								iTween.FadeTo (dustArray [x], iTween.Hash ("alpha", 0f, "time", 1f, "easeType", "easeOutCubic"));
						} else {
								iTween.FadeTo (dustArray [x], iTween.Hash ("alpha", 0f, "time", 1f, "easeType", "easeOutCubic", "oncomplete", "dustComplete", "oncompletetarget", this.gameObject));
						}
				}
		}

		/// <summary>
		/// Hides all dust, stops the music, and fades Congrats in over one second, with Escaped
		/// starting 0.6 seconds later.
		/// </summary>
		public void dustComplete ()
		{
				showDust (false);
				GameController.controller.stopMusic ();
				congrats.SetActive (true);
				escaped.SetActive (true);
				iTween.FadeTo (congrats, iTween.Hash ("alpha", 1f, "time", 1f, "easeType", "easeOutCubic"));
				iTween.FadeTo (escaped, iTween.Hash ("alpha", 1f, "delay", 0.6f, "time", 1f, "easeType", "easeOutCubic"));
		}

		/// <summary>
		/// Sets every dust object active or inactive together.
		/// </summary>
		void showDust (bool val)
		{
				for (int x = 0; x < dustArray.Length; x++) {
						dustArray [x].SetActive (val);
				}
		}
}
