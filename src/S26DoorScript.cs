/*
 * Controls the room's door. Before the doors open, a click shows the S26DoorBg popup. showDoorOpen
 * slides the two door halves apart and marks the level complete. Once the slide finishes, a click
 * zooms into the doorway and loads the next level.
 */
using UnityEngine;

public class S26DoorScript : MonoBehaviour
{
    SceneController sceneController;
    SpriteResolver spriteResolver;
    private bool doorcmplt;
    // Use this for initialization
    void Start()
    {
        sceneController = Camera.main.GetComponent<SceneController>();
        spriteResolver = sceneController.getSpriteResolver();

        door01 = sceneController.getGameObject("Door01");
        door02 = sceneController.getGameObject("Door02");
    }
    private GameObject door01;
    private GameObject door02;
    /// <summary>
    /// Set only by doorOpencomplete, the completion callback of door02's slide, so clicks during
    /// the five-second slide do nothing further.
    /// </summary>
    private bool doorOpen = false;
    private void OnMouseDown()
    {
        if (!sceneController.isPopupSet())
        {
            if (!doorcmplt)
            {
                sceneController.showPopup("S26DoorBg");
            }

            if (doorOpen)
            {
                // Disabled first so a second click during the two-second zoom cannot restart it.
                gameObject.GetComponent<BoxCollider2D>().enabled = false;
                Vector2 objVec2 = new Vector2(spriteResolver.convertWidth(0f), spriteResolver.convertHeight(1.025f));
                iTween.MoveTo(gameObject.transform.parent.gameObject, iTween.Hash("x", objVec2.x, "y", objVec2.y, "easeType", "easeOutCubic", "time", 2f));
                // The scale tween's oncomplete calls onscenecomplete on this object, which loads
                // the next level.
                iTween.ScaleTo(gameObject.transform.parent.gameObject, iTween.Hash("x", 2, "y", 2, "easeType", "easeOutCubic", "time", 2f, "oncomplete", "onscenecomplete", "oncompletetarget", gameObject));
                GameController.controller.playSound("RoomSwitch");
            }
        }
    }
    public void onscenecomplete()
    {
        sceneController.LoadNextLevel();
        gameObject.SetActive(false);
    }

    public void showDoorOpen()
    {
        GameController.controller.playSound("DoorSlide");
        doorcmplt = true;
        sceneController.setLevelComplete();
        iTween.MoveTo(door01, iTween.Hash("x", door01.transform.position.x + spriteResolver.convertWidth(0.3f), "easeType", "easeOutCubic", "time", 5f));
        iTween.MoveTo(door02, iTween.Hash("x", door02.transform.position.x - spriteResolver.convertWidth(0.3f), "easeType", "easeOutCubic", "time", 5f, "oncomplete", "doorOpencomplete", "oncompletetarget", gameObject));
    }

    public void doorOpencomplete()
    {
        doorOpen = true;
    }
}
