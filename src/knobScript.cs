using UnityEngine;

public class knobScript : MonoBehaviour
{
	private SceneController sceneController;
	private SpriteResolver spriteResolver;
	private WoodenBoxScript woodenBoxScript;
	private Vector2 initPos;
	private Vector2 finalPos;
	
	// Use this for initialization
	void Start ()
	{
		sceneController = Camera.main.GetComponent<SceneController>();
		woodenBoxScript = sceneController.getGameObject("WoodenBox").GetComponent<WoodenBoxScript>();
		spriteResolver = sceneController.getSpriteResolver();
		finalPos = transform.position;
	}

	void OnMouseDown() {
		// The press point is kept only to tell the drag direction on release.
		initPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
		GameController.controller.playSound("TriangleTurn");
	}

	void OnMouseDrag() {
		finalPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
		// Keeps the knob within its slot, so checkKnob always gets a y between the converted
		// -0.652 and -0.123.
		finalPos.y = Mathf.Clamp (finalPos.y, spriteResolver.convertHeight(-0.652f), spriteResolver.convertHeight(-0.123f));
		Vector2 finalPosKnob = new Vector2 (gameObject.transform.position.x, finalPos.y);
		gameObject.transform.position = finalPosKnob;
	}

	void OnMouseUp() {
		// finalPos is set only while dragging (at start, to the knob's place), so a tap without a
		// drag reuses the last drag's point; zero change counts as down.
		Vector2 differ = finalPos - initPos;
		string dragDir = "down";
		if (differ.y > 0) {
			dragDir = "up";
		}
		woodenBoxScript.checkKnob (gameObject, finalPos.y, dragDir);
	}
}
