/*
 * Lets the player place the prism from the inventory on the pillar top and then drag it up and
 * down to line up six colored rays. Start records each ray's starting position and rotation and
 * hides the rays; placing the prism shows them and scrambles them. Dragging moves this object
 * vertically within a clamped range and keeps scrambling the rays. In a narrow height band the
 * Glow object appears and the rays snap back to their recorded layout.
 */
using UnityEngine;

public class PillerTopScript : MonoBehaviour {
	
	SceneController sceneController;
	SpriteResolver spriteResolver;
	InventoryScript invScript;
	
	GameObject prismOnPiller;
	GameObject prismInv;
	GameObject rayFronRoof;

	GameObject glow;

	bool prismSet = false;

	Vector2 initPos, finalPos;
	float prismMin, prismMax;
	
	/// <summary>
	/// Ray objects keep their array order, since only their transforms get shuffled, so rayRot[i]
	/// and rayPos[i] always belong to rayArray[i].
	/// </summary>
	string[] rayColorArr = new string[]{"WhiteRay", "YellowRay", "BlueRay", "RedRay", "GreenRay", "VioleteRay"};
	GameObject[] rayArray = new GameObject[6];
	Quaternion[] rayRot = new Quaternion[6];
	Vector2[] rayPos = new Vector2[6];
	
	// Use this for initialization
	void Start () {
		sceneController = Camera.main.GetComponent<SceneController> ();
		spriteResolver = sceneController.getSpriteResolver ();
		invScript = sceneController.getInventoryScript ();
		
		prismOnPiller = sceneController.getGameObject ("PrismOnPiller");
		glow = sceneController.getGameObject ("Glow");
		
		prismOnPiller.SetActive (false);
		
		prismInv = sceneController.getGameObject ("PrismInv");
		
		rayFronRoof = sceneController.getGameObject ("RayFronRoof");
		
		invScript.addInvObject (prismInv);
		
		float width = spriteResolver.getWidth ();
		for (int i=0;i<rayArray.Length; i++) {
			rayArray [i] = sceneController.getGameObject (rayColorArr [i]);
			// When the resolver reports a width of 800, each ray is lifted by 0.105 before its
			// position is recorded, so the restored layout includes the shift.
			if(width == 800)
			{
				rayArray [i].transform.position = new Vector2 (rayArray [i].transform.position.x, rayArray [i].transform.position.y+0.105f);
			}
			
			rayRot [i] = rayArray [i].transform.rotation;
			rayPos [i] = rayArray [i].transform.position;
			
			rayArray [i].SetActive (false);
		}

		// Vertical drag limits in converted height; the 800-width case below raises the lower
		// limit.
		prismMin = spriteResolver.convertHeight (-0.52f);
		prismMax = spriteResolver.convertHeight (-0.36f);


		if (width == 800) {
			rayFronRoof.transform.position = new Vector2(rayFronRoof.transform.position.x, 0.684f);

			prismMin = spriteResolver.convertHeight (-0.46f);
		}
		
	}
	
	void OnMouseDown()
	{
		if (!sceneController.isPopupSet ())
		{
			// Placing happens when the selected inventory item is named PrismInv; it removes that
			// item, shows the prism and rays, and scrambles them.
			if(invScript.GetSelectedInv() != null && invScript.GetSelectedInv().name == "PrismInv")
			{
				prismOnPiller.SetActive(true);
				invScript.RemoveFromInventory(invScript.GetSelectedInv());
				
				prismSet = true;
				
				for (int i=0;i<rayArray.Length;i++)
				{
					rayArray [i].SetActive(true);
				}
				shuffleArray (rayArray);
			}

			// Once the prism is placed, each press seeds initPos, which OnMouseDrag uses as the
			// start of its first step.
			if(prismSet)
			{
				initPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
				print ("initPos: " + this.gameObject.transform.position.y);

				GameController.controller.playSound ("MoveCube");
			}
		}
	}

	void OnMouseDrag()
	{
		if (!sceneController.isPopupSet () && prismSet)
		{
			finalPos = (Vector2)Camera.main.ScreenToWorldPoint(Input.mousePosition);

			Vector2 diffPos = finalPos - initPos;
			if(diffPos.y != spriteResolver.convertHeight(0))
			{
				// Adds the drag delta to the current height and clamps the result to the limits.
				diffPos.y = Mathf.Clamp(this.gameObject.transform.position.y + diffPos.y, prismMin, prismMax);

				Vector2 pos = new Vector2(this.gameObject.transform.position.x, diffPos.y);
				this.gameObject.transform.position = pos;
				// Re-seeding initPos makes each drag step incremental rather than measured from
				// the press.
				initPos = finalPos;

				// Height in truncated hundredths; the int cast rounds toward zero and Mathf.Abs
				// handles negative remainders, so the rays reshuffle only when this value is even,
				// roughly every other hundredth of travel.
				int indx = (int)(this.gameObject.transform.position.y*100);


				// The solving band lies between converted heights -0.40 and -0.38.
				if(this.gameObject.transform.position.y >= spriteResolver.convertHeight(-0.40f) && this.gameObject.transform.position.y <= spriteResolver.convertHeight(-0.38f))
				{
					showGlow();
				}
				else
				{
					glow.SetActive(false);

					if(Mathf.Abs(indx%2) == 0)
					{
						shuffleArray(rayArray);
					}
				}
			}
		}
	}

	void showGlow()
	{
		// The sound plays only on the step where the glow turns on, not on each drag step inside
		// the band.
		if (!glow.activeSelf)
		{
			GameController.controller.playSound ("SculptureGemFound");
		}

		glow.SetActive (true);

		for (int i =0; i < rayArray.Length; i++) {
			rayArray [i].transform.rotation = rayRot [i];
			rayArray [i].transform.position = rayPos [i];
		}
	}


	/// <summary>
	/// For each index from the end, swaps positions and rotations with a random index at or below
	/// it, leaving the array order unchanged.
	/// </summary>
	private static void shuffleArray(GameObject[] ar)
	{
		for (int i = ar.Length - 1; i > 0; i--)
		{
			int rnd = Random.Range(0, i + 1); 
			
			GameObject a = ar[i];
			
			Vector2 b = ar[rnd].transform.position;
			ar[rnd].transform.position = a.transform.position;
			a.transform.position = b;

			Quaternion c = ar[rnd].transform.rotation;
			ar[rnd].transform.rotation = a.transform.rotation;
			a.transform.rotation = c;
			
		}
	}
}
