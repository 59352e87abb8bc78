/*
 * Drives the purple ball. While it is not touched, it drifts at 0.25 units per second toward
 * random points between the origin and its start position and reports that it is not in place. A
 * touch on it lifts it to the finger plus a resolved height offset; if the ball lands closer to
 * BallPurplePos than the manager's distance, it snaps there and reports true. A touch on the ball
 * clears canFloat for that frame, and the end of every Update sets it again.
 */
using UnityEngine;

public class PurplrBallaManager : MonoBehaviour
{

private SceneController sceneController;
private GameObject m_purplePositionRef;
private DoubleBallLevelManager m_levelManager;

private Vector3 pos;
private Vector3 floatPosition;
private float maxXpos;
private float maxYpos;
private float m_convetedHeight;

private RaycastHit2D m_hit;
private bool canFloat;
private float m_moveSpeed;
private float m_distanceSq;
// Use this for initialization
void Start ()
    {
    sceneController = Camera.main.GetComponent<SceneController>();
    m_purplePositionRef = sceneController.getGameObject ("BallPurplePos");
    // Requires a scene object named "Level Manager" that carries DoubleBallLevelManager.
    m_levelManager = sceneController.getGameObject ("Level Manager").GetComponent<DoubleBallLevelManager>();

    canFloat = true;
    m_moveSpeed = 0.25f;
    // The offset raises the ball above the touch point.
    m_convetedHeight = sceneController.getSpriteResolver().convertHeight (0.25f);
    floatPosition = transform.position;
    maxXpos = floatPosition.x;
    // The start coordinates become the far corner of the drift box: a start of (3, 2) gives
    // targets with x in [0, 3] and y in [0, 2].
    maxYpos = floatPosition.y;
    SetNewFloatPosition ();
    }

// Update is called once per frame
void Update ()
	{
	if (Input.touches.Length > 0)
		{
	    // The loop does not stop at a hit, so if several touches hit the ball, the last one in the
	    // array sets its position and its report.
	    foreach (Touch touch in Input.touches)
		    {
		    pos = Camera.main.ScreenToWorldPoint (touch.position);
		    pos.z = 0f;
		    m_hit = Physics2D.Raycast(pos,Vector2.zero);
		    if ((m_hit.collider != null) && (m_hit.collider.gameObject == gameObject))
			    {
		    	canFloat = false;
		    	transform.position = pos + new Vector3(0f, m_convetedHeight,0f);
		    	// For example, with a snap radius of 1, a drop 0.8 units from the target snaps
		    	// onto it and reports true, while a drop 1.2 units away reports false.
		    	if (Vector3.Distance(transform.position, m_purplePositionRef.transform.position) < m_levelManager.GetDistance())
			    	{
			    	transform.position = m_purplePositionRef.transform.position;
			    	m_levelManager.SetPurple (true);
			    	}
		    	else
					{
		    		m_levelManager.SetPurple (false);
		        	}
		    	}
		    }
		}
	if (canFloat)
	    {

		transform.position = Vector3.MoveTowards (transform.position, floatPosition, Time.deltaTime * m_moveSpeed);
		m_distanceSq = (transform.position - floatPosition).sqrMagnitude;
		// Because drifting reports false every frame, true lasts only while a finger holds the
		// ball at its target; this is why the manager needs both balls held at once.
		m_levelManager.SetPurple (false);
		if (m_distanceSq < 0.0001f)
		    {
		    SetNewFloatPosition ();
		    }
	    }
	// Re-arms drifting for the next frame; only a touch on the ball in that frame stops it.
	canFloat = true;
	}

void SetNewFloatPosition ()
    {
    floatPosition.x = Random.Range(0f, maxXpos);
    floatPosition.y = Random.Range(0f, maxYpos);
    }
}
