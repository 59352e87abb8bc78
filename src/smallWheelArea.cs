using UnityEngine;

/// <summary>
/// Script to Handle small wheel Click
/// Only for Scene -21
/// </summary>
public class smallWheelArea : MonoBehaviour
{

    private SceneController sceneController;

    // Use this for initialization
    void Start()
    {
        sceneController = Camera.main.GetComponent<SceneController>();
    }

    void OnMouseDown()
    {
        if(!sceneController.isPopupSet())
           sceneController.showPopup("S21ActivityBg"); 
    }
}
