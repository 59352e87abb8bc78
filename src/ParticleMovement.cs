/*
 * Moves a particle effect toward the "Key" object at 0.5 units per second. Within 0.01 units
 * (squared distance under 0.0001) it stops emitting and, if it was given a level manager, calls
 * Reached. The object is destroyed once its system reports that it has stopped. FadOut stops
 * emission the same way without notifying anyone.
 */
using UnityEngine;

public class ParticleMovement : MonoBehaviour
{
public DoubleBallLevelManager m_dblevelManager;
private SceneController sceneController;
private ParticleSystem m_particleSystem;
private Vector3 m_tragetPos;
private float m_distanceSq;
private float m_moveSpeed;

	// Use this for initialization
void Start ()
	{
    sceneController = Camera.main.GetComponent<SceneController>();
    m_particleSystem = gameObject.GetComponent<ParticleSystem>();
	m_tragetPos = sceneController.getGameObject ("Key").transform.position;
	m_moveSpeed = 0.5f;
	}

// Update is called once per frame
void Update ()
	{
	transform.position = Vector3.MoveTowards (transform.position, m_tragetPos,Time.deltaTime * m_moveSpeed);
	m_distanceSq = (transform.position - m_tragetPos).sqrMagnitude;
	// Emission is switched off in the same step, so this block and the Reached call run only on
	// the first frame of arrival.
	if (m_distanceSq < 0.0001f && m_particleSystem.enableEmission) 
		{
		m_particleSystem.enableEmission = false;
        m_particleSystem.loop = false;
        if(m_dblevelManager != null)
			{
			m_dblevelManager.Reached ();
			}
		}

	// With emission and looping off, the system stops once its remaining particles end, so the
	// object lingers briefly after arrival.
	if (m_particleSystem.isStopped)
	    Destroy (gameObject, 0f);
	}

public void FadOut ()
    {
	print ("FadOut");
    m_particleSystem.enableEmission = false;
	m_particleSystem.loop = false;
	}
}
