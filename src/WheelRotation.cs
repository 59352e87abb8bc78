/*
 * A draggable wheel that needs no hit test: any mouse press starts a drag. The wheel follows the
 * cursor's angle around its centre while the signed degrees turned add up in count. On release,
 * iTween unwinds the z rotation from count back to 0 over one second. Input is ignored until
 * tweencomplete returns the wheel to IDLE with count cleared.
 */
using UnityEngine;


public class WheelRotation : MonoBehaviour 
{
	
	private enum States
	{
		IDLE,
		MANUAL,
		/// <summary>
		/// Set while the unwind tween runs; Update has no case for it, so presses are ignored.
		/// </summary>
		AUTO,
		COUNT,

		
	};

	private Vector3 mousePoint;
	private Vector3 SpinnerScreenPoint;
	private float RotationAngle;
	private float OriginalRotAng;
	private float OriginalAngle;
	private float newAngle;
	private float lastAngle;
	private float currentAngle;
	
	private float count;
	private States m_state;
	
	void Start () 
	{
		m_state = States.IDLE;

		count = 0;
	}

	void Update () 
	{
		switch (m_state) 
		{
		case States.IDLE:

			if (Input.GetMouseButtonDown (0)) 
			{
				
				OriginalAngle = transform.rotation.eulerAngles.z;
				currentAngle =  OriginalAngle;
				SpinnerScreenPoint = Camera.main.WorldToScreenPoint (gameObject.transform.position);
				mousePoint = Input.mousePosition;
				SpinnerScreenPoint = mousePoint - SpinnerScreenPoint;
				// The 90 degree offset is also applied in MANUAL, so it cancels out in newAngle -
				// OriginalRotAng.
				OriginalRotAng = Mathf.Atan2 (SpinnerScreenPoint.y, SpinnerScreenPoint.x) * Mathf.Rad2Deg - 90;
				m_state = States.MANUAL;
			}
			break;		
		case States.MANUAL:
			if (!Input.GetMouseButton (0)) 
			{
				// For example, with count at 450 the wheel is set from 450 down to 0 degrees,
				// unwinding one and a quarter turns.
				iTween.ValueTo(this.gameObject,iTween.Hash("from",count,"to",0,"time",1,"onupdate","setrotation"
				                                           ,"oncomplete","tweencomplete"));
				m_state = States.AUTO;
				return;
				
			}
			
			
			
			lastAngle = currentAngle;
			
			SpinnerScreenPoint = Camera.main.WorldToScreenPoint (this.gameObject.transform.position);
			mousePoint = Input.mousePosition;
			SpinnerScreenPoint = mousePoint - SpinnerScreenPoint;
			newAngle = Mathf.Atan2 (SpinnerScreenPoint.y, SpinnerScreenPoint.x) * Mathf.Rad2Deg - 90;
			RotationAngle =  OriginalAngle + newAngle - OriginalRotAng;
			
			this.gameObject.transform.rotation = Quaternion.AngleAxis (RotationAngle, Vector3.forward);
			
			currentAngle =  transform.rotation.eulerAngles.z;
			
			// Corrects the jump when eulerAngles.z wraps past 0 or 360, using a 100 degree
			// threshold. For example, with last at 10 and current at 350, the step becomes -10.
			if (currentAngle - lastAngle > 100) 
			{
				lastAngle = 360;
			}
			else
			if (currentAngle - lastAngle < -100) 
			{
				lastAngle = 0;
			}
			if (currentAngle > lastAngle) 
			{
				count += currentAngle - lastAngle;
				print("Left turn"+count);
				
			} 
			else
			if (currentAngle < lastAngle)
			{
				count += currentAngle - lastAngle;
				print("right turn"+count);
			}
			break;
			
		
			
			
			
		}
		
	}

	void setrotation(float value)
	{
		transform.rotation = Quaternion.Euler(new Vector3(0,0,value));
	}
	void tweencomplete()
	{
		m_state = States.IDLE;
		count = 0;
		print("complete");
	}
}
