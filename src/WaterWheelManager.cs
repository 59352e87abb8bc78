/*
 * Runs a water wheel in stages. First, a click on the wheel with the Lubricant1 item selected uses
 * the item and animates a zoomed lubricant to the wheel's top. Three seconds later, the wheel can
 * be turned. Dragging rotates the wheel to follow the cursor's angle around its centre, and the
 * signed degrees turned are summed. Turning back below zero resets the wheel. Reaching 1080
 * degrees calls PotLevelManager.WheelTurned, shows the water, stops further clicks on the wheel
 * and starts a per-frame water animation.
 */
using UnityEngine;

public class WaterWheelManager : MonoBehaviour 
{

	private enum States 
	{
		LUBE,
		TURN_IDLE,
		TURN_MANUAL,
		TURN_AUTO,
		WATERFLOW,
		COUNT,
	}
	//variables
	private States m_state;

	private SceneController m_sceneController;
	private InventoryScript invScript;
	private PotLevelManager m_potLevelManager;
	
	private GameObject m_water;
	private GameObject m_lubricantZoomed;
	private GameObject m_lubPos;


	private bool m_animWater;
	private RaycastHit2D m_hit;

	private Vector3 mousePoint;
	private Vector3 SpinnerScreenPoint;
	private float RotationAngle;
	private float OriginalRotAng;
	/// <summary>
	/// OriginalAngle is the wheel's z angle at press, and OriginalRotAng is the cursor's angle
	/// around the wheel at press. The wheel is set to OriginalAngle plus the cursor's turn since
	/// press. For example, with the wheel at 30, a press at cursor angle 90 and a move to 120, the
	/// wheel goes to 60.
	/// </summary>
	private float OriginalAngle;
	private float newAngle;
	private float lastAngle;
	private float currentAngle;
	
	/// <summary>
	/// Net degrees turned in the positive z direction, accumulated frame by frame.
	/// </summary>
	private float count;

	private bool directionRight;
	void Start () 
	{
		m_sceneController = Camera.main.GetComponent<SceneController>();
		invScript = m_sceneController.getInventoryScript();
		m_potLevelManager = m_sceneController.getGameObject("SceneManager").GetComponent<PotLevelManager>();

		m_water = m_sceneController.getGameObject("ZoomedWater1");
		m_lubPos = m_sceneController.getGameObject("WheelTopPointRef");
		m_lubricantZoomed = m_sceneController.getGameObject("LubricantZoomed");


		m_water.SetActive(false);
		m_animWater = false;

		directionRight = false;

		count = 0;
	}

	void Update () 
	{
		switch (m_state) 
		{
		case States.LUBE:
			if (Input.GetMouseButtonDown (0)) {
				m_hit = Physics2D.Raycast (Camera.main.ScreenToWorldPoint (Input.mousePosition), Vector2.zero);
				
				if (m_hit.collider != null) {
					if (m_hit.collider.gameObject == this.gameObject) {
						
						if(invScript.GetSelectedInv() != null)
						{
							if(invScript.GetSelectedInv().name == "Lubricant1" )
							{
								Vector3 invPos = invScript.GetSelectedInv().transform.position;
								
								invScript.RemoveFromInventory(invScript.GetSelectedInv());
								m_lubricantZoomed.transform.position = invPos;
								m_lubricantZoomed.transform.parent = this.transform.parent;
								m_lubricantZoomed.SetActive(true);

								iTween.MoveTo(m_lubricantZoomed,m_lubPos.transform.position,2);
								iTween.RotateTo(m_lubricantZoomed,new Vector3(0,0,85),2);

								// Waits 3 seconds, longer than the 2 second move and rotate
								// tweens, before hiding the lubricant and allowing turning.
								Invoke("ChangeStateToTurn",3f);
							}
						}
					}
				}
			}
			break;
		case States.TURN_IDLE:
			
			if (Input.GetMouseButtonDown (0)) {
				m_hit = Physics2D.Raycast (Camera.main.ScreenToWorldPoint (Input.mousePosition), Vector2.zero);
				
				if (m_hit.collider != null) {
					if (m_hit.collider.gameObject == this.gameObject) {
						GameController.controller.playSound("WheelTurn");
						OriginalAngle = transform.rotation.eulerAngles.z;
						currentAngle =  OriginalAngle;
						SpinnerScreenPoint = Camera.main.WorldToScreenPoint (gameObject.transform.position);
						mousePoint = Input.mousePosition;
						SpinnerScreenPoint = mousePoint - SpinnerScreenPoint;
						OriginalRotAng = Mathf.Atan2 (SpinnerScreenPoint.y, SpinnerScreenPoint.x) * Mathf.Rad2Deg;
						m_state = States.TURN_MANUAL;
					}
				}
			}
			break;		
		case States.TURN_MANUAL:
			if (!Input.GetMouseButton (0)) 
			{
				m_state = States.TURN_IDLE;
				return;
			}
			
			lastAngle = currentAngle;
			
			SpinnerScreenPoint = Camera.main.WorldToScreenPoint (transform.position);
			mousePoint = Input.mousePosition;
			SpinnerScreenPoint = mousePoint - SpinnerScreenPoint;
			newAngle = Mathf.Atan2 (SpinnerScreenPoint.y, SpinnerScreenPoint.x) * Mathf.Rad2Deg;
			RotationAngle = OriginalAngle + newAngle - OriginalRotAng;
			
			this.gameObject.transform.rotation = Quaternion.AngleAxis (RotationAngle, Vector3.forward);
			
			currentAngle = transform.rotation.eulerAngles.z;
			
			// eulerAngles.z stays in 0 to 360, so crossing zero looks like a jump of nearly 360.
			// With last at 5 and current at 355, last becomes 360 and the step is -5. With last at
			// 355 and current at 3, last becomes 0 and the step is +3. Real steps over 160 degrees
			// per frame would be misread.
			if (currentAngle - lastAngle > 160) {
				lastAngle = 360;
			} else
			if (currentAngle - lastAngle < -160) {
				lastAngle = 0;
			}
			if (currentAngle > lastAngle) {
				count += currentAngle - lastAngle;
				directionRight = false;
				
			} else if (currentAngle < lastAngle) {
				count += currentAngle - lastAngle;
				directionRight = true;
			}
			
			// Turning back past the start snaps the wheel to 0. It also re-captures the cursor
			// angle so the wheel does not jump on the next frame, and restarts counting from zero.
			if (count <= 0 && directionRight) {
				print("count less");
				this.gameObject.transform.rotation = Quaternion.AngleAxis (0, Vector3.forward);
				count = 0;
				SpinnerScreenPoint = Camera.main.WorldToScreenPoint (gameObject.transform.position);
				mousePoint = Input.mousePosition;
				SpinnerScreenPoint = mousePoint - SpinnerScreenPoint;
				OriginalRotAng = Mathf.Atan2 (SpinnerScreenPoint.y, SpinnerScreenPoint.x) * Mathf.Rad2Deg;
				currentAngle = OriginalAngle = 0;
				return;
			} else 
			if(count >= 1080 )
			{
				m_potLevelManager.WheelTurned();
				m_water.SetActive(true);
				// The collider is disabled, so the wheel can no longer be grabbed once the water
				// flows.
				GetComponent<Collider2D>().enabled = false;
				m_state = States.WATERFLOW;
				GameController.controller.playMusic("WaterFlow");
			}
			
			
			break;
		case States.WATERFLOW:


			// The two shade objects swap every frame, alternating which one is shown.
			m_sceneController.getGameObject("ZoomedWatershade1").SetActive(m_animWater);
			m_sceneController.getGameObject("ZoomedWatershade2").SetActive(!m_animWater);

			m_animWater = !m_animWater;
			break;
		}
	}
	private void ChangeStateToTurn()
	{
		m_lubricantZoomed.SetActive(false);
		m_state = States.TURN_IDLE;
	}
}
