/*
 * Runs a scene puzzle as a state machine stepped in Update. In GAMEPLAY, clicks open a box, show a
 * popup or start a sideways drag on the filled pot. A drag to the right tips the pot and moves to
 * WALLBREAKINIT, while a drag to the left tips it and returns it. In WALLBREAK, dragging up or
 * down turns the pot within a clamped range while the mirror ray pulses and flickers. Each wall
 * piece close to the ray's end is revealed. Once all are revealed, the scene is marked complete
 * and fades to the next background. WheelTurned and PotPuzzelSolved are outside entry points that
 * use references set in Start.
 */
using UnityEngine;
	using System.Collections.Generic;
public class PotLevelManager : MonoBehaviour {

	private enum State
	{
		GAMEPLAY,
		WALLBREAKINIT,
		WALLBREAK,
		/// <summary>
		/// Final state: Update matches no case, so input is no longer handled.
		/// </summary>
		NONE,
		COUNT
	}

	//Variables
	private State m_state;
	private SceneController m_sceneController;
	private SpriteResolver spriteResolver;
	private ArrangePot m_arrangePot;

	private GameObject m_lubricantBox;
	private GameObject m_lubricant;
	private GameObject m_popUpBox;
	private GameObject m_emptyPot;
	private GameObject m_filledPot;
	private GameObject m_potPeiceParent;
	private Transform m_mirrorRayEndObj;

	private bool m_potRotation;
	private RaycastHit2D m_hit;
	private Vector3 m_mouseOriginalPos;
	private Vector3 m_mouseCurrentPos;
	private Vector3 m_mouseLastPos;

	/// <summary>
	/// Wall pieces not yet revealed. Pieces are removed as the ray reaches them, and an empty list
	/// ends the puzzle.
	/// </summary>
	private List<Transform> m_brokenWallList;
	/// <summary>
	/// The seven pieces in fixed order, used to show or hide them all together.
	/// </summary>
	private GameObject[] m_brokenWall;

	private GameObject m_nextLevelBg;
	private GameObject m_rayFromMirror;
	private GameObject m_rayFromPot;


	private float m_angle;
	private bool rayFlicker;
	private float rayMaxBoundX;
	private float rayMinBoundX;
	/// <summary>
	/// +1 while the ray's x-scale grows and -1 while it shrinks, flipped at rayMinBoundX and
	/// rayMaxBoundX.
	/// </summary>
	private int m_rayScaleDirection;


	private Color m_nextBgColor;
	private Color[] m_filledPotColor;

	private SpriteRenderer m_nextBgSR;
	private SpriteRenderer m_rayFromMirrorSprite;
	/// <summary>
	/// Index 0 is the pot, 1 the mirror ray and 2 the pot ray. These three fade out together in
	/// ShowFadeInEffect.
	/// </summary>
	private SpriteRenderer[] m_filledPotSR;


	/// <summary>
	/// Pairs of names passed as they are to setSceneDiffSprites at the end of Start.
	/// </summary>
	private string[, ] diffTextureArr = new string[, ]
	{
		{"Flower1","Flowe1"},
		{"WaterLevel","WaterLEvel"},
		
		
		{"WallBroken2","WallBroken1"},
		{"WallBroken3","WallBroken1"},
		{"WallBroken5","WallBroken1"},
		{"WallBroken6","WallBroken1"},
		
		
		{"WallBroken7","WallBroken2"},
		{"WallBroken4","WallBroken2"},
		
		
	};


	private void Start () 
	{
		m_sceneController = Camera.main.GetComponent<SceneController>();
		spriteResolver = m_sceneController.getSpriteResolver ();
		m_sceneController.addPopups(new string[]{"BG02"});
		m_sceneController.setBg("S27Bg");

		m_brokenWallList = new List<Transform>();

		m_arrangePot = m_sceneController.getGameObject("Pot_Manager").GetComponent<ArrangePot>();
		m_lubricantBox = m_sceneController.getGameObject("BoxClosed");
		m_lubricant = m_sceneController.getGameObject("LubricantInBox");
		m_popUpBox = m_sceneController.getGameObject("GateWallPopUp");
		m_potPeiceParent = m_sceneController.getGameObject("PotParanet");

		m_nextLevelBg = m_sceneController.getGameObject("NextLevelBg");
		m_filledPot = m_sceneController.getGameObject("pot");
		m_emptyPot = m_sceneController.getGameObject("PotShade");
		m_mirrorRayEndObj = m_sceneController.getGameObject("MirrorRayEndObj").transform;

		m_potRotation = false;
		rayFlicker = true;

		m_nextLevelBg.SetActive(false);
		m_nextBgSR = m_nextLevelBg.GetComponent<SpriteRenderer>();

		// Both arrays are sized for the three renderers faded in ShowFadeInEffect.
		m_filledPotSR = new SpriteRenderer[3];
		m_filledPotColor = new Color[3];


		// SetRays must run before the renderer lookups below, because it assigns m_rayFromMirror
		// and m_rayFromPot. It also scales m_filledPot, which is assigned above.
		SetRays();
		// Creates m_brokenWall, so it must come before SetBrokenWall.
		SetReferenceToBrokenWall();
		SetBrokenWall(false);
		m_filledPot.SetActive(false);
		m_emptyPot.SetActive(false);
		SetWater(false);
		SetBox(false);
		SetFlowers(true);

		// SetRays leaves the ray at x-scale 1.15 with direction +1. On the first WALLBREAK frame,
		// 1.15 >= rayMaxBoundX flips the direction to -1. The ray then shrinks 0.0005 per frame
		// and takes 500 frames to reach 0.9.
		rayMaxBoundX = 1.15f;
		rayMinBoundX = 0.9f;
		m_rayScaleDirection = 1;


		m_filledPotSR[0] = m_filledPot.GetComponent<SpriteRenderer>();
		m_filledPotSR[1] = m_rayFromMirror.GetComponent<SpriteRenderer>();
		m_filledPotSR[2] = m_rayFromPot.GetComponent<SpriteRenderer>();


		m_sceneController.setSceneDiffSprites(diffTextureArr);

		m_state = State.GAMEPLAY;

	}
	private void SetRays()
	{
		m_rayFromPot = m_sceneController.getGameObject("RayFromPot");
		m_rayFromMirror = m_sceneController.getGameObject("RayFromMirrorToWall");
		m_rayFromMirrorSprite = m_rayFromMirror.GetComponent<SpriteRenderer>();
		



		m_rayFromMirror.transform.localScale = new Vector3(1.15f,1,1);
		// The pot starts enlarged, so the ScaleTo to Vector3.one in PotPuzzelSolved animates it
		// down to its normal size.
		m_filledPot.transform.localScale = new Vector3(1.25f,1.3f,1);

		m_rayFromPot.SetActive(false);
		m_rayFromMirror.SetActive(false);
	}
	private void SetReferenceToBrokenWall()
	{
		m_brokenWall = new GameObject[7];

		m_brokenWall[0] = m_sceneController.getGameObject("WallBroken1");
		m_brokenWall[1] = m_sceneController.getGameObject("WallBroken2");
		m_brokenWall[2] = m_sceneController.getGameObject("WallBroken3");
		m_brokenWall[3] = m_sceneController.getGameObject("WallBroken4");
		m_brokenWall[4] = m_sceneController.getGameObject("WallBroken5");
		m_brokenWall[5] = m_sceneController.getGameObject("WallBroken6");
		m_brokenWall[6] = m_sceneController.getGameObject("WallBroken7");

		for ( int i = 0; i < m_brokenWall.Length; i ++ )
		{
			m_brokenWallList.Add(m_brokenWall[i].transform);
		}


	}
	private void SetBrokenWall(bool isEnable)
	{
		for( int i = 0; i < m_brokenWall.Length; i ++ )
		{
			m_brokenWall[i].SetActive(isEnable);
		}
	}
	private void SetFlowers(bool isEnable)
	{
		m_sceneController.getGameObject("Flower1").SetActive(isEnable);
		// Exactly one of the two flower objects is active at a time.
		m_sceneController.getGameObject("Flower2").SetActive(!isEnable);
	}
	private void SetBox(bool isEnable)
	{
		m_sceneController.getGameObject("Boxopened01").SetActive(isEnable);
		m_sceneController.getGameObject("Boxopened02").SetActive(isEnable);
	}
	private void SetWater(bool isEnable)
	{
		m_sceneController.getGameObject("WaterLevel").SetActive(isEnable);
		m_sceneController.getGameObject("S27Water1").SetActive(isEnable);
		m_sceneController.getGameObject("S27Water2").SetActive(isEnable);
	}
	public void WheelTurned()
	{
		SetWater(true);
		SetFlowers(false);
		m_emptyPot.SetActive(true);
		m_arrangePot.StartFillingPot();
	}
	public void PotPuzzelSolved()
	{
		m_potPeiceParent.SetActive(false);
		m_emptyPot.SetActive(false);
		m_filledPot.SetActive(true);
		iTween.ScaleTo(m_filledPot,Vector3.one,1f);
		m_rayFromPot.SetActive(true);
	}
	private void Update () 
	{
		// Skips all input handling while the controller reference is missing.
		if(m_sceneController) 
		{
			switch (m_state) 
			{
			case State.GAMEPLAY:

				if(Input.GetMouseButtonDown(0))
				{	
					// A raycast with a zero direction acts as a point test, returning the collider
					// under the cursor.
					m_hit = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.mousePosition), Vector2.zero);	

					if(m_hit.collider != null) 
					{
						if(m_hit.collider.gameObject == m_lubricantBox) 
						{
							// Clicks on the box and on the popup trigger are ignored while a popup
							// is already shown.
							if( !m_sceneController.isPopupSet() ) 
							{
								m_lubricantBox.SetActive(false);
								SetBox(true);
								m_lubricant.SetActive(true);
								GameController.controller.playSound("BoxOpen");
							}
						} 
						else if(m_hit.collider.gameObject == m_popUpBox) 
						{
							if( !m_sceneController.isPopupSet() ) 
							{
								m_sceneController.showPopup("BG02");

								// The water sound plays only once the wheel has set the water
								// running.
								if(m_sceneController.getGameObject("S27Water1").activeSelf)
								{
									GameController.controller.playMusic("WaterFlow");
								}
							}
						}
						else if(m_hit.collider.gameObject == m_filledPot) {

							m_potRotation = true;
							// Both positions are set to the press point, so the drag below
							// compares the cursor against where it went down.
							m_mouseCurrentPos = m_mouseOriginalPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
							print("Original"+m_mouseOriginalPos);
						}
					}
				}
				if(m_potRotation)
				{

					// Releasing the button before the threshold ends the drag with no tilt.
					if(!Input.GetMouseButton(0)) 
					{
						m_potRotation = false;
						return;
					}
					 
					m_mouseCurrentPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
					// The drag must pass 0.3 in convertWidth units. The collider is turned off
					// during either tween so the pot cannot be grabbed mid-turn. RayTweenig or
					// RotateBackComplte turns it back on.
					if(m_mouseCurrentPos.x - m_mouseOriginalPos.x > spriteResolver.convertWidth(0.3f))
					{
						m_filledPot.GetComponent<Collider2D>().enabled = false;
						TweenPotRightRoatation();
						m_potRotation = false;

					}
					else if(m_mouseCurrentPos.x - m_mouseOriginalPos.x < spriteResolver.convertWidth(-0.3f))
					{
						m_filledPot.GetComponent<Collider2D>().enabled = false;
						TweenPotLeftRotation();
						m_potRotation = false;
					}
				}

				break;

			case State.WALLBREAKINIT:

				if (Input.GetMouseButtonDown (0)) {
					m_hit = Physics2D.Raycast (Camera.main.ScreenToWorldPoint (Input.mousePosition), Vector2.zero);

					if (m_hit.collider != null) {
						if (m_hit.collider.gameObject == m_filledPot) 
						{
							// After the right tilt the pot sits at -95 degrees, which eulerAngles
							// reports as 265. Dragging therefore starts at the lower clamp bound.
							m_mouseLastPos = m_mouseOriginalPos = Camera.main.ScreenToWorldPoint (Input.mousePosition);
							m_angle = m_filledPot.transform.rotation.eulerAngles.z;
							m_state = State.WALLBREAK;
						}
					}
				}
				break;
			case State.WALLBREAK:


				// Toggled every frame, so the ray is shown on every other frame while dragging.
				rayFlicker = !rayFlicker;

				if(m_rayFromMirror.transform.localScale.x <= rayMinBoundX)
				{
					m_rayScaleDirection = 1;
				}
				else
				if(m_rayFromMirror.transform.localScale.x >= rayMaxBoundX)
				{
					m_rayScaleDirection = -1;
				}

				m_rayFromMirror.transform.localScale = new Vector3(m_rayFromMirror.transform.localScale.x + 0.0005f * m_rayScaleDirection,1,1);
				 

				print("m_rayFromMirrorSprite: "+m_rayFromMirrorSprite.bounds.size.x);
				m_rayFromMirror.SetActive(rayFlicker);

				// On release the ray stays visible, and the next press on the pot starts a new
				// drag.
				if(!Input.GetMouseButton(0)) {
					m_rayFromMirror.SetActive(true);
					m_state = State.WALLBREAKINIT;
					return;
				}


				m_mouseCurrentPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);

				// Each frame moves the angle by at most one degree per direction, however far the
				// cursor moved. For example, 10 frames of upward motion turn the pot from 265 to
				// 275.
				if(m_mouseCurrentPos.y > m_mouseLastPos.y) {
					m_angle++;
				}
				if(m_mouseCurrentPos.y < m_mouseLastPos.y) {
					m_angle--;

				}
				m_angle = Mathf.Clamp(m_angle,265,288);
				m_filledPot.transform.rotation = Quaternion.Euler(new Vector3(0,0,m_angle));
				foreach(Transform t in m_brokenWallList) 
				{
					// A piece counts as hit when it lies within 0.1 of the ray end on both axes,
					// in convertWidth and convertHeight units.
					if(Mathf.Abs(t.position.x - m_mirrorRayEndObj.position.x) <= spriteResolver.convertWidth(0.1f)) 
					{
						if(Mathf.Abs(t.position.y - m_mirrorRayEndObj.position.y) <=  spriteResolver.convertHeight(0.1f)) 
						{
							GameController.controller.playSound("WallBreak");
							t.gameObject.SetActive(true);
							// The break after Remove is required, because continuing a foreach
							// over a List after removing from it throws. As a result, at most one
							// piece is revealed per frame.
							m_brokenWallList.Remove(t);
							if( m_brokenWallList.Count == 0 ) 
							{
								GameController.controller.playSound("Break");
								// After 2 seconds the next background fades in. Setting the state
								// to NONE stops all further dragging.
								Invoke("ShowWallNextBg",2);
								m_rayFromMirror.SetActive(true);
								m_state = State.NONE;
							}
							break;
						}
					}
				}
				// Updated every frame, so the angle step compares against the previous frame
				// rather than the press point.
				m_mouseLastPos = m_mouseCurrentPos;

				// Moves the ray end object to the far tip of the scaled ray sprite, so the hit
				// test on the next frame follows the pulse and the tilt. Only on frames the ray is
				// shown: a hidden ray has zero bounds, which would put the tip at the ray start.
				if(rayFlicker)
				{
					m_mirrorRayEndObj.localPosition =  new Vector2(-m_rayFromMirrorSprite.bounds.size.x,spriteResolver.convertHeight(0.0f));
				}

				break;
			}
		}


	}
	private void ShowWallNextBg()
	{
		m_sceneController.setLevelComplete();
		m_nextLevelBg.SetActive(true);
		// Tweens 0 to 1 over one second. ShowFadeInEffect receives each value and NextLevelEnter
		// runs at the end.
		iTween.ValueTo(this.gameObject,iTween
		               .Hash("from",0,"to",1,"time",1,"onupdate","ShowFadeInEffect","oncomplete","NextLevelEnter"));

	}
	private void ShowFadeInEffect(float val)
	{
		m_nextBgColor = m_nextBgSR.color;
		// For example, at val 0.25 the new background has alpha 0.25, while the pot and both rays
		// keep alpha 0.75.
		m_nextBgColor.a = val;
		m_nextBgSR.color = m_nextBgColor;

		for (int i = 0; i < 3; i++) {
			
			m_filledPotColor[i] = m_filledPotSR[i].color;	
			m_filledPotColor[i].a = 1- val;
			m_filledPotSR[i].color = m_filledPotColor[i];
		}
	}
	private void NextLevelEnter()
	{
		SetBrokenWall(false);
		m_filledPot.SetActive(false);
	}
	private void TweenPotLeftRotation() 
	{
		// Tips the pot 45 degrees and then returns it to 0. RotatePot sets the absolute z angle on
		// each update.
		iTween.ValueTo(this.gameObject,iTween
		               .Hash("from",0f,"to",45f,"time",1,"onupdate","RotatePot","oncomplete","RotatePotBack"));
	}
	private void RotatePotBack()
	{
		iTween.ValueTo(this.gameObject,iTween
		               .Hash("from",45f,"to",0f,"time",1,"onupdate","RotatePot","oncomplete","RotateBackComplte"));
	}
	private void RotateBackComplte()
	{
		m_filledPot.GetComponent<Collider2D>().enabled = true;
		// Re-arms the drag check, so if the button is still held, the next frame ends the drag.
		m_potRotation = true;
	}
	private void TweenPotRightRoatation()
	{
		// Tilts the pot to -95 degrees. RayTweenig then shows the mirror ray and enters
		// WALLBREAKINIT.
		iTween.ValueTo(this.gameObject,iTween
		               .Hash("from",0f,"to",-95f,"time",1,"onupdate","RotatePot","oncomplete","RayTweenig"));
	}
	private void RotatePot(float value)
	{
		m_filledPot.transform.rotation = Quaternion.Euler(new Vector3(0,0,value));
	}
	private void RayTweenig() 
	{	
		m_sceneController.getGameObject("RayFromMirrorToWall").SetActive(true);
		m_filledPot.GetComponent<Collider2D>().enabled = true;
		m_state = State.WALLBREAKINIT;
	}
}
