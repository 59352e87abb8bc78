/*
 * Opens the door when clicked with the key item selected, and marks the level complete. A later
 * click zooms the parent view into the doorway and loads the next level once the animation ends.
 */
using UnityEngine;

public class S21DoorZOpened : MonoBehaviour {
    private SceneController sceneController;
    private InventoryScript invScript;
    private SpriteResolver spriteResolver;
    private GameObject doorOpened;
    private SpriteRenderer sprt;
    private bool dooropnd;
	void Start () {
        sceneController = Camera.main.GetComponent<SceneController>();
        spriteResolver = GameController.controller.getSpriteResolver();
        invScript = sceneController.getInventoryScript();
        doorOpened = sceneController.getGameObject("S21DoorOpened");
        sprt = gameObject.GetComponent<SpriteRenderer>();
        sprt.enabled = false;
    }
    void OnMouseDown()
    {
        // This check runs before the key check, so the click that opens the door does not also
        // start the zoom; only a later click does.
        if (dooropnd)
        {
            gameObject.GetComponent<BoxCollider2D>().enabled = false;
            Vector2 pos = new Vector2(spriteResolver.convertWidth(-0.27f), spriteResolver.convertHeight(0.74f));
            iTween.MoveTo(gameObject.transform.parent.gameObject, iTween.Hash("x", pos.x, "y", pos.y, "easeType", "easeOutCubic", "time", 2.0f));
            // Both tweens last two seconds; when the scale tween completes, iTween calls
            // onscenecomplete on this object.
            iTween.ScaleTo(gameObject.transform.parent.gameObject, iTween.Hash("x", 2, "y", 2, "easeType", "easeOutCubic", "time", 2.0f, "oncomplete", "onscenecomplete", "oncompletetarget", this.gameObject));
            GameController.controller.playSound("RoomSwitch");
        }
        if (invScript.GetSelectedInv() != null && invScript.GetSelectedInv().name == "S21KeyInv")
        {
            doorOpened.SetActive(true);
            sprt.enabled = true;
            dooropnd = true;
            invScript.RemoveFromInventory(invScript.GetSelectedInv());
            sceneController.setLevelComplete();
        }
    }
    public void onscenecomplete()
    {
        sceneController.LoadNextLevel();
        this.gameObject.SetActive(false);
    }
}
