/*
 * A click while no popup is open shows the "S19ActivityBg1" popup.
 */
using UnityEngine;

public class smallBoard : MonoBehaviour
{
    private SceneController sceneController;

    private void Start()
    {
        sceneController = Camera.main.GetComponent<SceneController>();
    }

    private void OnMouseDown()
    {
        if (!sceneController.isPopupSet())
        {
            sceneController.showPopup("S19ActivityBg1");
        }
    }
}
