using UnityEngine;

public class CreateFire : MonoBehaviour {
	private SceneController sceneController;
	public GameObject fire;
	private SpriteResolver spriteResolver;

	// Use this for initialization
	void Start () {
		sceneController = Camera.main.GetComponent<SceneController>();
		spriteResolver = sceneController.getSpriteResolver();
		// The offsets are converted here, and ShowFire places the fire at them as given.
		ShowFire(spriteResolver.convertWidth(-1.245f),spriteResolver.convertHeight(0.474f),342.353500f);
		ShowFire (spriteResolver.convertWidth(1.3f),spriteResolver.convertHeight(0.438f),6.864746f);
	}

	private void ShowFire (float posx,float posy, float rot) {
		Vector2 vect2 = new Vector2 (posx, posy);
		Quaternion quat = Quaternion.Euler (0,0,rot);
		// The prefab's own transform is set before cloning, so each clone copies the position and
		// rotation, and the prefab keeps the last values.
		fire.transform.position = vect2;
		fire.transform.rotation = quat;
		Instantiate (fire);
	}
}
