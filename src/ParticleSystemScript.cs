/*
 * Persists across scene loads. At start it sets its renderer's main texture to the "Particle"
 * texture, then deactivates itself until reactivated.
 */
using UnityEngine;

public class ParticleSystemScript : MonoBehaviour {
	private SpriteResolver spriteResolver;
	private Texture particleTxtr;

	void Awake () {
		DontDestroyOnLoad (this);
	}

	// Use this for initialization
	void Start () {
		spriteResolver = GameController.controller.getSpriteResolver ();
		particleTxtr = spriteResolver.loadTexture ("Particle");
		GetComponent<Renderer>().material.mainTexture = particleTxtr;
		gameObject.SetActive (false);
	}	

}
