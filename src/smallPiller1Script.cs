using UnityEngine;

/// <summary>
/// Script to Handle S-22 Piller 1 Game
/// Only for Scene -22
/// </summary>
public class smallPiller1Script : MonoBehaviour
{

    private SceneController sceneController;
    private EyePillerScript eyePillerScript;

    // Use this for initialization
    void Start()
    {
        sceneController = Camera.main.GetComponent<SceneController>();
        // This reference is stored but not used by this script.
        eyePillerScript = sceneController.getGameObject("S22PillerZoomed").GetComponent<EyePillerScript>();
    }

    void OnMouseDown()
    {
        if (!sceneController.isPopupSet())
            sceneController.showPopup("S22PillerZoomed");
    }
}
