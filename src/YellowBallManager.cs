/*
 * Drives the yellow ball the same way as the purple one, with three differences. It drifts more
 * slowly, at 0.2 units per second. Its drift box runs from its start x to 0 and from 0 to its
 * start y. Only the first touch that hits it is used. While held within the manager's distance of
 * BallYellowPos it snaps there and reports true; otherwise, and on every drifting frame, it
 * reports false.
 */
using UnityEngine;

public class YellowBallManager : MonoBehaviour
{
	private SceneController sceneController;
	private GameObject m_yellowPositionRef;
	private DoubleBallLevelManager m_levelManager;

	private Vector3 pos;
	private float minXpos;
	private float maxYpos;

	private Vector3 floatPosition;

	private RaycastHit2D m_hit;
	private bool canFloat;
	private float m_moveSpeed;
	private float m_distanceSq;
	private float m_convetedHeight;

// Use this for initialization
    void Start ()
	    {
	    sceneController = Camera.main.GetComponent<SceneController>();
	    m_yellowPositionRef = sceneController.getGameObject ("BallYellowPos");
	    m_levelManager = sceneController.getGameObject ("Level Manager").GetComponent<DoubleBallLevelManager>();

	    canFloat = true;
	    m_moveSpeed = 0.2f;
	    m_convetedHeight = sceneController.getSpriteResolver().convertHeight (0.25f);

	    floatPosition = transform.position;
	    minXpos = floatPosition.x;
	    // A start of (-3, 2) gives drift targets with x in [-3, 0] and y in [0, 2].
	    maxYpos = floatPosition.y;

	    SetNewFloatPosition ();
	    }
	
// Update is called once per frame
	void Update ()
		{
		if (Input.touches.Length > 0)
			{
		    foreach (Touch touch in Input.touches)
			    {
			    pos = Camera.main.ScreenToWorldPoint (touch.position);
			    pos.z = 0f;
			    m_hit = Physics2D.Raycast(pos,Vector2.zero);
			    if ((m_hit.collider != null) && (m_hit.collider.gameObject == gameObject))
				    {
			    	canFloat = false;
			    	// Places the ball at the finger, raised by the height offset so it shows above
			    	// the touch.
			    	transform.position = pos + new Vector3(0f,m_convetedHeight,0f);
			    	// The snap radius is shared with the purple ball through GetDistance.
			    	if (Vector3.Distance(transform.position, m_yellowPositionRef.transform.position) < m_levelManager.GetDistance())
						{
			    	    m_levelManager.SetYellow (true);
			    		transform.position = m_yellowPositionRef.transform.position;
			    		}
			    	else
						{
			    		m_levelManager.SetYellow (false);
				        }
			    	// Stops at the first touch that hits the ball, so later touches in the array
			    	// cannot move it this frame.
			    	break;
			    	}
			    }
			}
		if (canFloat)
		    {
			transform.position = Vector3.MoveTowards (transform.position, floatPosition, Time.deltaTime * m_moveSpeed);
			m_distanceSq = (transform.position - floatPosition).sqrMagnitude;
			// Reports false on every drifting frame, so after release the manager sees false on
			// the very next frame.
			m_levelManager.SetYellow (false);
			if (m_distanceSq < 0.0001f)
			    {
			    SetNewFloatPosition ();
			    }
		    }
		// Re-arms drifting; only a touch on the ball in the next frame clears it again.
		canFloat = true;
		}

	void SetNewFloatPosition ()
	    {
	    floatPosition.x = Random.Range(minXpos, 0f);
	    floatPosition.y = Random.Range(0f, maxYpos);
	    }
}
