using UnityEngine;

/// <summary>
/// Opens the "Snake" close-up when no other popup is showing.
/// </summary>
public class S16Box3Script : MonoBehaviour
{
    SceneController sceneController;

    // Start is called before the first frame update
    void Start()
    {
        sceneController = Camera.main.GetComponent<SceneController>();
    }

    void OnMouseDown()
    {
        if(!sceneController.isPopupSet())
        {
            sceneController.showPopup("Snake");
        }
    }
}
