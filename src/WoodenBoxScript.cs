/*
 * Runs the wooden box's four-knob lock. knobScript calls checkKnob when a knob is released, and
 * checkKnob snaps the knob to a step, stores its value and tests all four. When every value
 * matches knobVldArr, the box opens and shows the rod.
 */
using UnityEngine;

public class WoodenBoxScript : MonoBehaviour
{
    private SceneController sceneController;
    private SpriteResolver spriteResolver;
    private GameObject woodenRodeBox01;
    private GameObject woodenRodeBox02;
    private GameObject woodenrodeInBox;
    private GameObject woodenrodeZoomed;
	private GameObject[] knobArr = new GameObject[4];
	/// <summary>
	/// Every knob starts at 3, which already matches the first knob's target.
	/// </summary>
	private int[] knobValArr = {3,3,3,3};
	private int[] knobVldArr = {3,6,4,5};

    // Use this for initialization
    void Start()
    {
		print ("WoodenBoxScript");
		sceneController = Camera.main.GetComponent<SceneController>();
        spriteResolver = sceneController.getSpriteResolver();
        woodenRodeBox01 = sceneController.getGameObject("WRodeBoxClosed");
        woodenRodeBox02 = sceneController.getGameObject("WRodeBoxOpened");
        woodenrodeInBox = sceneController.getGameObject("WoodenrodeInBox");
        woodenrodeZoomed = sceneController.getGameObject("WoodenrodeZoomed");
        woodenrodeZoomed.SetActive(false);
		for(int i = 0; i<knobArr.Length; i++){
			knobArr[i] = sceneController.getGameObject ("knob"+(i+1));
			print (knobArr [i]);
		}
        woodenRodeBox02.SetActive(false);
        woodenrodeInBox.SetActive(false);
    }

	public void checkKnob(GameObject obj, float yVal, string dragDirection){
		int inx = System.Array.IndexOf (knobArr, obj);
		print (inx);
		// The cast truncates toward zero. With a step of s and yVal = -4.4s, val is -4 for an
		// upward drag and -5 for a downward one.
		var val = (int)(yVal/spriteResolver.convertHeight(0.1087f));
		if (dragDirection == "down") {
			val--;
		}
		print ("val: " + val + " val: " + yVal);
		Vector2 finalPos = new Vector2 (obj.transform.position.x, val*spriteResolver.convertHeight(0.1087f));
		obj.transform.position = finalPos;
		// Continuing the example, this gives |7-4| = 3 for up or |7-5| = 2 for down.
		knobValArr [inx] = Mathf.Abs(7+val);
		checkKnobComplete ();
	}

	private void checkKnobComplete(){
		bool cont = true;
		for (int i = 0; i<knobValArr.Length; i++){
			if (knobValArr [i] != knobVldArr [i]) {
				cont = false;
			}
		}
		if (cont) {
			showWoodenRod ();
		}
	}

	/// <summary>
	/// The knobs are hidden once the box opens, so they can no longer be dragged.
	/// </summary>
	private void showWoodenRod(){
		woodenRodeBox01.SetActive (false);
		woodenRodeBox02.SetActive (true);
		woodenrodeInBox.SetActive (true);
		for (int i = 0; i < knobArr.Length; i++) {
			knobArr [i].SetActive (false);
		}
		GameController.controller.playSound ("BoxOpen");
	}
}
