using UnityEngine;

/// <summary>
/// Turns lock2 within a band of pointer angles, raising lock4 in proportion to the turn. It sets
/// lock5Open for LeverScript once the turn is nearly complete. Releasing snaps both parts back.
/// </summary>
public class Lock2Script : MonoBehaviour {
	private SceneController sceneController;	
	private SpriteResolver spriteResolver;
	
	public bool lock5Open;
	private GameObject lock2;
	private Transform pivot;
	
	private float angleDiff;
	private float initAngle = 130;
	private float finalAngle = 175;
	private float lock2z, lockPos;
	private float angle;
	private Vector2 v3Pivot;
	
	private GameObject lock4;
	// Use this for initialization
	void Start () {
		sceneController = Camera.main.GetComponent<SceneController>();
		spriteResolver = sceneController.getSpriteResolver();
		lock4 = sceneController.getGameObject("S2Lock4");
		lock2 = sceneController.getGameObject("S2Lock2");
		
		angle = initAngle;
		lock2z = lock2.transform.eulerAngles.z;
		pivot = transform;
		v3Pivot = Camera.main.WorldToScreenPoint(pivot.position);
		lockPos = lock4.transform.position.y;
		
	}
	
	public void Lock2MouseDown(Vector2 pos){
		Vector2 v2Pivot = pos - v3Pivot;
		angle = Mathf.Atan2(v2Pivot.y, v2Pivot.x) * Mathf.Rad2Deg;
	}
	
	public void Lock2MouseDrag(Vector2 pos){
		Vector2 v2Pivot = pos - v3Pivot;
		float angle2 = Mathf.Atan2(v2Pivot.y, v2Pivot.x) * Mathf.Rad2Deg;
		// Pointer angles outside 130 up to but not including 175 leave the lock where it is.
		if(angle2 >= initAngle && angle2 < finalAngle)
		{
		angleDiff = Mathf.DeltaAngle(angle, angle2);
		
		pivot.Rotate(new Vector3(0,0,angleDiff));
		
		// The offset uses the angle from before this step: at 150 it is 20 times
		// convertHeight(0.01).
		float val = (angle -  initAngle) * spriteResolver.convertHeight(0.01f);
		lock4.transform.position =  new Vector2(lock4.transform.position.x, lockPos + val);
		angle = angle2;
		}
		Debug.Log(angle);
		// Open means an angle above 171, so the lever works only while this lock is held near its
		// end.
		if(angle > finalAngle - 4){
			lock5Open = true;
		}else{
			lock5Open = false;
		}
		
	}
	
	public void Lock2MouseUp(Vector2 pos){
		lock5Open = false;
		angleDiff = (angle - initAngle) * -1;
		
		// Restores the rotation read in Start. With angle back at 130, val is 0 and lock4 returns
		// to lockPos.
		pivot.eulerAngles =  new Vector3(0,0, lock2z);
		angle = initAngle;
		float val = (angle -  initAngle) * spriteResolver.convertHeight(0.01f);
		lock4.transform.position =  new Vector2(lock4.transform.position.x, lockPos + val);
	}
}
