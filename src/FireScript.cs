/*
 * Animates a fire by cycling its sprite through the set loaded under "Fire". It advances one frame
 * on every second Update call and wraps to the first sprite after the last one.
 */
using UnityEngine;

public class FireScript : MonoBehaviour {
	
	private SceneController sceneController;
	private Sprite[] fireSprites;
	private SpriteRenderer spriteRenderer;
	private SpriteResolver spriteResolver;
	private int fireindx,fireVr;
	
	// Use this for initialization
	void Start () {
		sceneController = Camera.main.GetComponent<SceneController>();
		spriteResolver = sceneController.getSpriteResolver();
		spriteRenderer = (SpriteRenderer) gameObject.GetComponent ("SpriteRenderer");
		CreateFire ();
	}
	
	// Update is called once per frame
	void Update () {
		fireVr++;

		// Frames change only on even counts, so the fire animates at half the frame rate.
		if (fireVr % 2 == 0) {
						fireindx++;
						if (fireindx == fireSprites.Length) {
								fireindx = 0;
						}
						spriteRenderer.sprite = fireSprites [fireindx];
				}
	}

	private void CreateFire () {
		fireSprites = spriteResolver.loadAssets ("Fire");
		spriteRenderer.sprite = fireSprites[fireindx];
		print (fireSprites.Length);
	}


}
