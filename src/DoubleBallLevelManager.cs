/*
 * Runs the two-ball puzzle. The yellow and purple ball scripts report through SetYellow and
 * SetPurple whether each ball sits at its target. When both are true in the KEY state, Update
 * freezes both balls, spawns a particle at each ball and moves to DOOR. The particle from the
 * yellow ball holds this manager and calls Reached when it arrives at the key; Reached snaps the
 * balls home, shows the key and sets the state to NONE. The closed door's collider starts
 * disabled; KeyDoubleBall turns it back on.
 */
using UnityEngine;

public class DoubleBallLevelManager : MonoBehaviour
{

//enum
private enum States
    {
    KEY,
    DOOR,
    NONE,
    COUNT
    }

//reference
private States m_state;
public GameObject m_particlePrefab;
private GameObject m_partcleA;
private GameObject m_partcleB;
private SceneController sceneController;
private SpriteResolver spriteResolver;


private GameObject doorOpened;

private GameObject m_purplePositionRef;
private GameObject m_yellowPositionRef;
private YellowBallManager yellowBall;
private PurplrBallaManager purpleBall;

private GameObject m_pBall;
private GameObject m_yBall;
private GameObject m_disanceRef;
private GameObject m_pBallPosRef;
private GameObject key;

//variables
private float dist;
private bool isYellow;
private bool isPurple;

/// <summary>
/// One row of paired sprite names, handed to setSceneDiffSprites at the end of Start.
/// </summary>
private string[,] diffTextureArr = new string [,]{{"KeyZoomwd","Key"}};


// Use this for initialization
void Start () 
    {
    sceneController = Camera.main.GetComponent<SceneController>();
    spriteResolver = sceneController.getSpriteResolver();
    sceneController.setBg ("Bg");

    m_purplePositionRef = sceneController.getGameObject ("BallPurplePos");
    m_yellowPositionRef = sceneController.getGameObject ("BallYellowPos");
    m_yBall = sceneController.getGameObject ("BallYellow");
    m_pBall = sceneController.getGameObject ("BallPurple");
    m_pBallPosRef = sceneController.getGameObject ("BallPurplePos");
    m_disanceRef = sceneController.getGameObject ("DefferanceRefPos");

    yellowBall = m_yBall.GetComponent<YellowBallManager> ();
    purpleBall = m_pBall.GetComponent<PurplrBallaManager> ();
    key = sceneController.getGameObject ("Key");

	doorOpened = sceneController.getGameObject ("OpenedDoor");
	sceneController.getGameObject ("DoorClosed").GetComponent<Collider2D>().enabled = false;
	doorOpened.SetActive (false);

    // The gap between DefferanceRefPos and BallPurplePos becomes the snap radius: a ball dropped
    // closer than this to its target snaps onto it.
    dist = Vector3.Distance (m_disanceRef.transform.position, m_pBallPosRef.transform.position);
	print ("Dist " + GetDistance ());
	sceneController.setSceneDiffSprites (diffTextureArr);
    }
	
// Update is called once per frame
void Update ()
	{
    switch (m_state)
        {
        case States.KEY:

            if (isYellow && isPurple)
                {
                // Cancels any pending Invoke calls on this component before the balls are frozen.
                CancelInvoke ();
                yellowBall.enabled = false;
                purpleBall.enabled = false;
	            m_partcleA = Instantiate (m_particlePrefab,m_yBall.transform.position, Quaternion.identity) as GameObject;
                m_partcleB = Instantiate (m_particlePrefab,m_pBall.transform.position, Quaternion.identity) as GameObject;
                // Only particle A gets this manager, so only it calls Reached; B's reference stays
                // null and it just stops emitting on arrival.
                m_partcleA.GetComponent<ParticleMovement>().m_dblevelManager = this;
	            GameController.controller.playSound ("SparklingSound");
                // The DOOR case does nothing, so from here the puzzle waits for Reached.
                m_state = States.DOOR;
                }
            break;

        case States.DOOR: 

            if (isYellow && isPurple)
                {
                }
            break;

        default: break;
        }

	}

/// <summary>
/// Gives the same result as Reached when both balls are in place; otherwise it puts the state back
/// to KEY.
/// </summary>
void CheckForKey()
    {
    if (isYellow && isPurple)
	    {
		yellowBall.enabled = false;
        purpleBall.enabled = false;

        m_pBall.transform.position = m_purplePositionRef.transform.position;
        m_yBall.transform.position = m_yellowPositionRef.transform.position;

        key.SetActive (true);
        m_state = States.NONE;
        GameController.controller.playSound("SculptureGemFound");
        }
    else
        {
        m_state = States.KEY;
        }
    }

public float GetDistance ()
    {
    return dist;
    }

public void SetYellow (bool val)
    {
    isYellow = val;
    }

public void SetPurple (bool val)
    {
    isPurple = val;
    }

/// <summary>
/// Called by ParticleMovement once its particle reaches the key.
/// </summary>
public void Reached ()
    {
    yellowBall.enabled = false;
    purpleBall.enabled = false;

    m_pBall.transform.position = m_purplePositionRef.transform.position;
    m_yBall.transform.position = m_yellowPositionRef.transform.position;

    key.SetActive (true);
    m_state = States.NONE;
    GameController.controller.playSound("SculptureGemFound");
    }
}
