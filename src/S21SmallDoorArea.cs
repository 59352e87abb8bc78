/*
 * Hides the opened door on start, passes its name table to the scene controller, and opens the
 * closed door popup when clicked with no popup showing.
 */
using UnityEngine;

public class S21SmallDoorArea : MonoBehaviour {
    private SceneController sceneController;
    private GameObject doorOpened;
    /// <summary>
    /// Each row pairs a scene object name with a second name; all four wheels share S21Wheel, and
    /// the second head glow is the only glow listed.
    /// </summary>
    private string[,] diffTextureArr = {
        { "S21Wheel1", "S21Wheel" },
        { "S21Wheel2", "S21Wheel" },
        { "S21Wheel3", "S21Wheel" },
        { "S21Wheel4", "S21Wheel" },
        { "S21Ring22Zoomed", "S21Ring2Zoomed" },
        { "Head1Zoomed", "S21head1" },
        { "Head2Zoomed", "S21head2" },
        { "Head3Zoomed", "S21head3" },
        { "Head4Zoomed", "S21head4" },
        { "S21head2Glow", "S21headGlow" },
    };

	void Start () {
        sceneController = Camera.main.GetComponent<SceneController>();
        doorOpened = sceneController.getGameObject("S21DoorOpened");
        doorOpened.SetActive(false);
        sceneController.setSceneDiffSprites(diffTextureArr);
    }
    void OnMouseDown()
    {
        if (!sceneController.isPopupSet())
        {
            sceneController.showPopup("S21DoorClosed");
        }
    }
}
