/*
 * Drives the frog side of the light puzzle. Clicking the frog with "FrogEyeToInv" selected places
 * the eye and shows the glow. After that, four clicks slide the frog left step by step.
 * TableMirrorsScript reports through setFrogRay whether its ray is set, and GlowSecretWay shows
 * the rays, the passage glow and a swinging arrow only when the eye, ray and position are all set;
 * otherwise it resets them.
 */
using UnityEngine;

public class SmallFrogScript : MonoBehaviour {
	
	private SceneController sceneController;
	private GameObject frogGlow;
	private GameObject secretWayGlow;
	private GameObject rayFromFrogToWallmirror;
	private GameObject rayFromWallmirrorToSecretway;
	private GameObject frogEyeToInv;
	private GameObject keyInv;
	private InventoryScript invScript;
	private SpriteResolver spriteResolver;
	private GameObject arrow;
	private bool frogEyeSet;
	private bool frogRaySet;
	private bool frogmoved;
	/// <summary>
	/// Counts slides after the eye is placed. At four, frogmoved is set and later clicks no longer
	/// move the frog.
	/// </summary>
	private int frogvr;
	private float arrowvr;
	private Vector2 arrowpos;
	private iTween arrowtwn;
	private SpriteRenderer sprt;

	// Use this for initialization
	void Start () {
		sceneController = Camera.main.GetComponent<SceneController>();
		invScript = sceneController.getInventoryScript();
		spriteResolver = GameController.controller.getSpriteResolver();
		frogGlow = sceneController.getGameObject("FrogGlow");
		secretWayGlow = sceneController.getGameObject("SecretWayGlow");
		rayFromFrogToWallmirror = sceneController.getGameObject("RayFromFrogToWallmirror");
		rayFromWallmirrorToSecretway = sceneController.getGameObject("RayFromWallmirrorToSecretway");
		keyInv = sceneController.getGameObject("S13KeyToInv");
		frogEyeToInv = sceneController.getGameObject("FrogEyeToInv");
		arrow = sceneController.getGameObject("Arrow");

		sprt = gameObject.GetComponent<SpriteRenderer>();

		invScript.addInvObject(frogEyeToInv);
		invScript.addInvObject(keyInv);

		frogGlow.SetActive(false);
		secretWayGlow.SetActive(false);
		// The arrow's start position is saved so the reset branch can put it back there.
		arrowpos = arrow.transform.position;
		arrow.SetActive(false);
		rayFromFrogToWallmirror.SetActive(false);
		rayFromWallmirrorToSecretway.SetActive(false);
		
		arrowvr = spriteResolver.convertWidth(0.1f);
	}
	
	void OnMouseDown()
	{
		if(!sceneController.isPopupSet())
		{
			// This check runs before the eye check, so the click that places the eye does not also
			// slide the frog.
			if(frogEyeSet && !frogmoved)
			{
				frogvr ++;
				// Each slide moves the glow left by convertWidth(0.161) and places the frog
				// convertWidth(0.081) left of the glow.
				frogGlow.transform.position = new Vector2(frogGlow.transform.position.x - spriteResolver.convertWidth(0.161f), frogGlow.transform.position.y);
				gameObject.transform.position = new Vector2(frogGlow.transform.position.x - spriteResolver.convertWidth(0.081f), frogGlow.transform.position.y);
				if(frogvr == 4)
				{
					frogmoved = true;
					GlowSecretWay();
				}
			}
			if(invScript.GetSelectedInv() != null && invScript.GetSelectedInv().name == "FrogEyeToInv")
			{
				frogGlow.SetActive(true);
				sprt.enabled = false;
				frogEyeSet = true;
				invScript.RemoveFromInventory(invScript.GetSelectedInv());
				GlowSecretWay();
			}
		}
	}

	/// <summary>
	/// Called whenever eye, ray or position state changes; turns the whole passage effect on or off to match.
	/// </summary>
	private void GlowSecretWay()
	{
		print("GlowSecretWay: " + frogEyeSet + " : " + frogRaySet);
		if(frogEyeSet && frogRaySet && frogmoved)
		{
			sceneController.setLevelComplete();
			rayFromFrogToWallmirror.SetActive(true);
			rayFromWallmirrorToSecretway.SetActive(true);
			secretWayGlow.SetActive(true);
			arrow.SetActive(true);
			// The arrow waits 2 s, then moves right by arrowvr over 1 s. After that,
			// onarrowcomplete keeps it moving back and forth.
			iTween.MoveTo(arrow, iTween.Hash("x", arrow.transform.position.x + arrowvr, "easeType", "easeOutCubic", "delay", 2f, "time", 1f, "oncomplete", "onarrowcomplete", "oncompletetarget", gameObject));
			// The arrow's iTween component is re-enabled if present, because the reset branch
			// disables it.
			arrowtwn = arrow.GetComponent<iTween>();
			if(arrowtwn != null)
			{
				arrowtwn.enabled = true;
			}
		}
		else
		{
			rayFromFrogToWallmirror.SetActive(false);
			rayFromWallmirrorToSecretway.SetActive(false);
			secretWayGlow.SetActive(false);
			arrowtwn = arrow.GetComponent<iTween>();
			if(arrowtwn != null)
			{
				arrowtwn.enabled = false;
			}
			arrow.transform.position = arrowpos;
			arrow.SetActive(false);
		}
	}
	
	public void setFrogRay(bool frgray)
	{
		frogRaySet = frgray;
		GlowSecretWay();
	}
	
	public void onarrowcomplete()
	{
		// Flipping the sign on each leg makes the arrow swing between its start and the start plus
		// the offset, for example +convertWidth(0.1) and then back by the same amount.
		arrowvr *= -1;
		iTween.MoveTo(arrow, iTween.Hash("x", arrow.transform.position.x + arrowvr, "easeType", "easeOutCubic", "time", 1f, "oncomplete", "onarrowcomplete", "oncompletetarget", gameObject));
	}
}
