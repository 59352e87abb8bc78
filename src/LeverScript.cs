/*
 * Drives a lever that can be dragged around its own position, but only after Lock2Script reports
 * lock5Open. Each drag event turns the lever and a wheel by the same angle and slides lock5
 * sideways by a small step. When lock5 passes a set x, the door popup fades out, and the level is
 * then marked complete.
 */
using UnityEngine;

public class LeverScript : MonoBehaviour {
	private SceneController sceneController;	
	private SpriteResolver spriteResolver;
	
	private Transform pivot;
	private GameObject wheel;
	private GameObject lock5;
	private GameObject doorZoom;
	private GameObject doorClosed;
	private GameObject lever;
	private GameObject doorOpened;
	private Lock2Script lock2Script;
	
	/// <summary>
	/// initAngle keeps the lever's z rotation from the previous drag event so the next event can
	/// tell which way it turned. lockInitPos and lockFinPos bound lock5's x.
	/// </summary>
	private float angleDiff, lockInitPos, lockFinPos;
	private float angle, initAngle;
	private Vector2 v3Pivot;
	private bool dragEnable = true;
	
	// Use this for initialization
	void Start () {
		sceneController = Camera.main.GetComponent<SceneController>();
		spriteResolver = sceneController.getSpriteResolver();
		wheel = sceneController.getGameObject("S2Wheel");
		lock5 = sceneController.getGameObject("S2Lock5");
		doorZoom = sceneController.getGameObject("S2BgForDoor");
		doorClosed = sceneController.getGameObject("S2DoorClosed");
		doorOpened = sceneController.getGameObject("DoorOpened");
		doorOpened.SetActive(false);
		lock2Script = sceneController.getGameObject("S2Lock2").GetComponent<Lock2Script>(); 
	
		angle = initAngle;
		pivot = transform;
		lever = gameObject;
		// The pivot's screen point is computed only once, so drag angles assume the lever does not
		// move on screen.
		v3Pivot = Camera.main.WorldToScreenPoint(pivot.position);
		lockInitPos = lock5.transform.position.x;
		lockFinPos = spriteResolver.convertWidth(0.843f);
	}
	
	public void LeverMouseDown(Vector2 pos){
		Vector2 v2Pivot = pos - v3Pivot;
		angle = Mathf.Atan2(v2Pivot.y, v2Pivot.x) * Mathf.Rad2Deg;
	}
	
	public void LeverMouseDrag(Vector2 pos){
		Debug.Log("lock5Open: " + lock2Script.lock5Open + " : " + dragEnable);
		if(lock2Script.lock5Open && dragEnable){
			Vector2 v2Pivot = pos - v3Pivot;
			float angle2 = Mathf.Atan2(v2Pivot.y, v2Pivot.x) * Mathf.Rad2Deg;
			// DeltaAngle gives the shortest signed turn, so a step from 170 to -170 counts as 20
			// degrees, not -340.
			angleDiff = Mathf.DeltaAngle(angle, angle2);
			
			pivot.Rotate(new Vector3(0,0,angleDiff));
			
			wheel.transform.Rotate(new Vector3(0,0, angleDiff));
			
			float val = spriteResolver.convertWidth(0.005f);
			// If z increased, for example from 30 to 35, val becomes negative and lock5 steps
			// left.
			if(initAngle < pivot.eulerAngles.z){
				val *= -1f;
			}
			initAngle = pivot.eulerAngles.z;
			if(angleDiff != 0){
				// lock5 moves only while its new x stays strictly between the start x and
				// lockFinPos.
				if(lock5.transform.position.x + val > lockInitPos){
					if(lock5.transform.position.x + val < lockFinPos){
						lock5.transform.position = new Vector2(lock5.transform.position.x + val, lock5.transform.position.y);
						GameController.controller.playSound("LockMoving");
					}
				}
			}
			angle = angle2;
			
			
			if(lock5.transform.position.x >= spriteResolver.convertWidth(0.8f)){
				showDoorOpen();
			}
		}
		
	}
	
	private void showDoorOpen(){
		// Turning off dragging makes this run once, even though later drags would still meet the x
		// test.
		dragEnable = false;
		doorClosed.SetActive(false);
		// iTween calls showDoorOpencomplete by name on this object when the fade ends, so that
		// method must stay public with this spelling.
		iTween.FadeTo(doorZoom, iTween.Hash("alpha", 0f, "time", 2f, "includechildren", true, "oncomplete", "showDoorOpencomplete", "oncompletetarget", gameObject));
	}
	
	public void showDoorOpencomplete(){
		sceneController.hideCurrentPopup();
		sceneController.setLevelComplete();
		doorOpened.SetActive(true);
	}
}
