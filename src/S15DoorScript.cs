/*
 * Exit door. A click moves its parent to a position converted by the sprite resolver and doubles
 * the parent's scale over two seconds, then loads the next level.
 */
using UnityEngine;

public class S15DoorScript : MonoBehaviour {

    private SceneController sceneController;
    private SpriteResolver spriteResolver;
    // Use this for initialization
    void Start () {
        sceneController = Camera.main.GetComponent<SceneController>();
        spriteResolver = GameController.controller.getSpriteResolver();
	}
    //OnMouse down play tween effect for fading and also load next level
    private void OnMouseDown()
    {
        // Disabled first so a second click cannot start the tweens again.
        GetComponent<BoxCollider2D>().enabled = false;
        Vector2 newPos = new Vector2(spriteResolver.convertWidth(-0.14f),spriteResolver.convertHeight(0f));
        print("LoadNextLevelScript: "+newPos.x+" : "+newPos.y);
        iTween.MoveTo(transform.parent.gameObject, iTween.Hash("x",newPos.x, "y", newPos.y, "easeType", "easeOutCubic", "time", 2.0f));
        // Both tweens last 2 s. Only the scale tween calls onscenecomplete by name on this object
        // when it ends.
        iTween.ScaleTo(transform.parent.gameObject, iTween.Hash("x", 2, "y", 2, "easeType", "easeOutCubic", "time", 2.0f, "oncomplete", "onscenecomplete", "oncompletetarget", this.gameObject));
        GameController.controller.playSound("RoomSwitch");
    }

    public void onscenecomplete()
    {
        sceneController.LoadNextLevel();
        gameObject.SetActive(false);
    }
}
