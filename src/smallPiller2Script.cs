using UnityEngine;

/// <summary>
/// Script to Handle S-22 Piller 2 Game
/// Only for Scene -22
/// </summary>
public class smallPiller2Script : MonoBehaviour
{

    private SceneController sceneController;

    // Use this for initialization
    void Start()
    {
        sceneController = Camera.main.GetComponent<SceneController>();
        // Both pillar close-ups are registered as popups here so showPopup can open them.
        sceneController.addPopups(new string[] { "S22PillerZoomed", "S22Piller2Zoomed1"});
    }

    void OnMouseDown()
    {
        if (!sceneController.isPopupSet())
            sceneController.showPopup("S22Piller2Zoomed1");
    }
}
