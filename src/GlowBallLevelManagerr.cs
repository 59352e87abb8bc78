/*
 * Runs a two-finger lock puzzle in which everything in fadeObj starts almost transparent (alpha
 * 0.1). Holding the first touch on the crystal ball glow raises the alpha toward 1 over five
 * seconds, and lifting it or touching anything else drops the alpha straight back. Only once the
 * alpha reaches 0.95 does a second touch act on the chains and levers. Four opened locks fade
 * everything in fully, switch to DOOROPEN, and after two seconds give the closed door a
 * BoxCollider2D. The inventory is hidden for the whole level.
 */
using UnityEngine;

public class GlowBallLevelManagerr : MonoBehaviour
{

//enum
private enum State
    {
    INPUTS,
    DOOROPEN,
    COUNT
    };

//references

private State m_state;
private SceneController sceneController;

private GameObject cristalBallGlow;
private GameObject glow;
private GameObject bg;
private GameObject chainLeft;
private GameObject chainRight;
private GameObject lockLeft;
private GameObject lockRight;
private GameObject leverLeft;
private GameObject leverRight;
private GameObject closedDoor;

/// <summary>
/// SpriteRenderer.color is a struct, so the color is copied here, its alpha changed, and then
/// written back.
/// </summary>
private Color alphaColor;
private RaycastHit2D m_hit;
private Vector3 pos;

//variables
private float alphaColorValue;
private int leftLeverTapCount;
private int rightLeverTapCount;
/// <summary>
/// Counts opened chains and levers, and 4 ends the puzzle. Each source disables its own collider
/// when it counts, so the raycast cannot hit it again and it counts only once.
/// </summary>
private int opendLockCount;

private float currentLerpTime;
/// <summary>
/// The number of seconds of holding needed to go from alpha 0.1 to 1.
/// </summary>
private float lerpTime;
private float percentage;

/// <summary>
/// The eight renderers filled in AddReferences; every fade loops over all of them.
/// </summary>
SpriteRenderer[] fadeObj = new SpriteRenderer[8];

// Use this for initialization
void Start ()
	{
	AddReferences ();
	SetScene ();
    }

// adding references on start
void AddReferences ()
    {
    sceneController = Camera.main.GetComponent<SceneController>();

    cristalBallGlow = sceneController.getGameObject ("CristalBallGlow");
    closedDoor = sceneController.getGameObject ("ClosedDoor");
    sceneController.getGameObject ("OpenDoor").SetActive (false);

    bg = sceneController.getGameObject ("Bg");
    fadeObj [0] = bg.GetComponent<SpriteRenderer>();
    chainLeft = sceneController.getGameObject ("ChainLeft");
    fadeObj [1] = chainLeft.GetComponent<SpriteRenderer> ();
    chainRight = sceneController.getGameObject ("ChainRight");
    fadeObj [2] = chainRight.GetComponent<SpriteRenderer> ();
    lockLeft = sceneController.getGameObject ("LockLeft");
    fadeObj [3] = lockLeft.GetComponent<SpriteRenderer> ();
    lockRight = sceneController.getGameObject ("LockRight");
    fadeObj [4] = lockRight.GetComponent<SpriteRenderer> ();
    leverRight = sceneController.getGameObject ("RightLever");
    fadeObj [5] = leverRight.GetComponent<SpriteRenderer> ();
    leverLeft = sceneController.getGameObject ("LeftLever");
    fadeObj [6] = leverLeft.GetComponent<SpriteRenderer> ();
    glow = sceneController.getGameObject ("Glow");
    fadeObj [7] = glow.GetComponent<SpriteRenderer> ();


    }

//setting scene on restart
void SetScene ()
    {
    alphaColorValue = 0.1f;
    FadeOutAll ();
    // Hides the inventory object for this level.
    sceneController.getInventoryScript ().gameObject.SetActive (false);
    currentLerpTime = 0f;
    lerpTime = 5f;
    leftLeverTapCount = 0;
    rightLeverTapCount = 0;
    m_state = State.INPUTS;
    }

//changes transperancy on level start
void FadeOutAll ()
    {
    // Applies alphaColorValue to every renderer in fadeObj.
    for (int i = 0; i < fadeObj.Length; i++) 
        {
        alphaColor = fadeObj [i].color;
        alphaColor.a = alphaColorValue;
        fadeObj[i].color = alphaColor;
	    }
    // Resetting the timer means each new hold starts fading from 0.1 and takes the full five
    // seconds again.
    currentLerpTime = 0f;
    }

void InvokeForDoorOpen()
    {
    // The door becomes clickable only once it gains this collider, two seconds after the last lock
    // opens.
    closedDoor.AddComponent <BoxCollider2D>();
    }


// Update is called once per frame
void Update ()
	{

    switch (m_state)
	    {
	    case State.INPUTS:
             // This is checked before any input, so once the fourth lock counts, the next frame
             // ends the puzzle regardless of touches.
             if (opendLockCount == 4)
		        {
		        alphaColorValue = 1f;
		        FadeOutAll ();
		        m_state = State.DOOROPEN;
			    Invoke ("InvokeForDoorOpen", 2f);
			   }

		    else if (Input.touchCount > 0)
			    {

			    // z is zeroed so the point lies in the sprite plane; a raycast with a zero
			    // direction only finds the collider that contains the point.
			    pos = Camera.main.ScreenToWorldPoint( Input.GetTouch(0).position);
	            pos.z = 0f;
	            m_hit = Physics2D.Raycast(pos,Vector2.zero);

                if (m_hit.collider != null)
                    {
                    if (m_hit.collider.gameObject == cristalBallGlow)
                        {
                        // Each frame held adds deltaTime. After 2.5 s, percentage = 0.5 and alpha
                        // = Lerp(0.1, 1, 0.5) = 0.55. The 0.95 threshold is passed at percentage ≈
                        // 0.944, about 4.72 s of holding.
                        if (alphaColorValue < 0.95f) 
                            {
                            currentLerpTime += Time.deltaTime;
                            if (currentLerpTime >= lerpTime) 
                                {
                                // Clamping keeps percentage at most 1, so the alpha stops at 1.
                                currentLerpTime = lerpTime;
	                            }

                            percentage = currentLerpTime / lerpTime;
                            alphaColorValue = Mathf.Lerp (0.1f, 1f, percentage);

                            for (int i = 0; i < fadeObj.Length; i++)
			                    {
			                    alphaColor = fadeObj [i].color;
			                    alphaColor.a = alphaColorValue;
			                    fadeObj [i].color = alphaColor;
			                    }
					        }


                        else if (Input.touchCount > 1) 
                            {

                            // A second finger is only read when the alpha is at least 0.95 and the
                            // first finger is still on the crystal ball.
                            pos = Camera.main.ScreenToWorldPoint(Input.GetTouch(1).position);
	                        pos.z = 0f;
	                        m_hit = Physics2D.Raycast(pos,Vector2.zero);

                            if (m_hit.collider != null)
                                {
                                // Matches by the collider's object name, so these names must match
                                // the scene objects exactly.
                                switch (m_hit.collider.name)
                                    {

				                    case "ChainLeft": 
                                        // A chain opens in a single tap.
                                        chainLeft.GetComponent<Collider2D>().enabled = false;
				                        opendLockCount++;
                                        LeftChainRotaion ();
				                        break;

                                    case "ChainRight":
					                    chainRight.GetComponent<Collider2D>().enabled = false;
					                    opendLockCount++;
                                        RightChainRotaion ();
					                    break;

                                    // A lever needs two taps: the first tilts it 10 degrees and
                                    // raises it to sorting order 3, the second drops it and counts
                                    // as an opened lock. Only the frame a finger lands counts as a
                                    // tap, not the frames it rests there.
                                    case "LeftLever":
                                        if (Input.GetTouch(1).phase != TouchPhase.Began)
                                            break;
                                        leftLeverTapCount++;
                                        if (leftLeverTapCount == 1)
                                            {
                                            leverLeft.GetComponent<SpriteRenderer> ().sortingOrder = 3;
                                            leverLeft.transform.localRotation =  Quaternion.Euler (new Vector3(0f,0f,10f));

                                            }
                                        else
                                            {
                                            leverLeft.GetComponent<Collider2D>().enabled = false;
                                            opendLockCount++;
		                                    LeftLeverRotaion ();
                                            }
                                        break;

                                    // Mirrors the left lever with the directions reversed: the
                                    // first tap tilts it to -10 degrees, and the second swings it
                                    // from -10 to 90.
                                    case "RightLever":
                                        if (Input.GetTouch(1).phase != TouchPhase.Began)
                                            break;
                                        rightLeverTapCount++;
                                        if (rightLeverTapCount == 1)
                                            {
                                            leverRight.GetComponent<SpriteRenderer> ().sortingOrder = 3;
                                            leverRight.transform.rotation = Quaternion.Euler (new Vector3(0f,0f,-10f));
                                            }
                                        else
                                            {
                                            leverRight.GetComponent<Collider2D>().enabled = false;
                                            opendLockCount++;
		                                    RightLeverRotation ();
		                                    }
		                                break;

		                            default: break; 
                                  }
                                }
                            }
                        }

                    else
                        {
                        // The first finger is on something other than the crystal ball, so the
                        // fade is lost at once.
                        if (alphaColorValue > 0.1f) 
                            {
                            alphaColorValue = 0.1f;
                            FadeOutAll ();
                            }
                        }
                  }
              }
            else
                {
                // No touches at all also resets the fade.
                if (alphaColorValue > 0.1f) 
                    {
                    alphaColorValue = 0.1f;
                    FadeOutAll ();
                    }
                }

            break;


        case State.DOOROPEN: 

            break;


        default : break;
	    }
	}

/// <summary>
/// iTween.ValueTo tweens a number from 0 to -90 over one second and passes each value to the named
/// method on this object, which sets the chain's z rotation. The right chain tweens to +90.
/// </summary>
void LeftChainRotaion ()
    {
    GameController.controller.playSound ("Chaindrop");
    iTween.ValueTo (gameObject, iTween.Hash ("from", 0, "to", -90, "time",1f, "onupdate", "LeftChainRotaionUpdate"));
    }

void LeftChainRotaionUpdate (float val)
    {
    chainLeft.transform.rotation = Quaternion.Euler (new Vector3(0f,0f,val));
    }

void RightChainRotaion ()
    {
    GameController.controller.playSound ("Chaindrop");
    iTween.ValueTo (gameObject, iTween.Hash ("from", 0, "to", 90, "time", 1f, "onupdate", "RightChainRotaionUpdate"));
    }

void RightChainRotaionUpdate (float val)
    {
    chainRight.transform.rotation = Quaternion.Euler (new Vector3(0f,0f,val));
    }

/// <summary>
/// Starts at 10 degrees, where the first tap left the lever, and swings it to -100.
/// </summary>
void LeftLeverRotaion ()
    {
    GameController.controller.playSound ("Cut");
    iTween.ValueTo (gameObject, iTween.Hash ("from", 10, "to", -100, "time", 1f, "onupdate", "LeftLeverRotaionUpdate"));
    }

void LeftLeverRotaionUpdate (float val)
    {
    leverLeft.transform.localRotation = Quaternion.Euler (new Vector3(0f,0f,val));
    }

void RightLeverRotation ()
    {
    GameController.controller.playSound ("Cut");
    iTween.ValueTo (gameObject, iTween.Hash ("from", -10, "to", 90, "time", 1f, "onupdate", "RightLeverRotationUpdate"));
    }

void RightLeverRotationUpdate (float val)
    {
    leverRight.transform.rotation = Quaternion.Euler (new Vector3(0f,0f,val));
    }
}
