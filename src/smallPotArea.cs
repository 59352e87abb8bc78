/*
 * Hides the closed pot on start and opens the pot popup when clicked while no popup is showing.
 */
using UnityEngine;

public class smallPotArea : MonoBehaviour
{
    private SceneController sceneController;
    private GameObject potClosed2;

    void Start()
    {
        sceneController = Camera.main.GetComponent<SceneController>();
        potClosed2 = sceneController.getGameObject("PotClosed2");
        potClosed2.SetActive(false);
    }
    void OnMouseDown()
    {
        if (!sceneController.isPopupSet())
        {
            sceneController.showPopup("PotZoomedBg");
        }
    }    
}
