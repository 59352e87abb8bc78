/*
 * Hides the opened door and registers its name pairs with the scene controller at startup. A click
 * with no popup open shows the DoorCloseup popup.
 */
using UnityEngine;

public class S16DoorClosed : MonoBehaviour
{
    SceneController sceneController;
    GameObject openedDoor;
    /// <summary>
    /// Covers the four puzzle heads, the second box popup and all twelve arrows. Several first
    /// names share one second name, for example Traingle1 to Traingle12 all pair with Traingle.
    /// </summary>
    string[,] diffTextureArr = new string[,] {
        { "Monster1", "Monster" },
        { "Monster2", "Monster" },
        { "Monster3", "Monster2"},
        { "Monster4", "Monster2"},
        { "BoxBg1", "BoxBg" },
        { "Traingle1", "Traingle" },
        { "Traingle2", "Traingle" },
        { "Traingle3", "Traingle" },
        { "Traingle4", "Traingle" },
        { "Traingle5", "Traingle" },
        { "Traingle6", "Traingle" },
        { "Traingle7", "Traingle" },
        { "Traingle8", "Traingle" },
        { "Traingle9", "Traingle" },
        { "Traingle10", "Traingle" },
        { "Traingle11", "Traingle" },
        { "Traingle12", "Traingle" }
    };

    // Start is called before the first frame update
    void Start()
    {
        sceneController = Camera.main.GetComponent<SceneController>();
        openedDoor = sceneController.getGameObject("OpenedDoor");
        openedDoor.SetActive(false);
        sceneController.setSceneDiffSprites(diffTextureArr);
    }

    void OnMouseDown()
    {
        if(!sceneController.isPopupSet())
        {
            sceneController.showPopup("DoorCloseup");
        }
    }
}
