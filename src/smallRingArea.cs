/*
 * Opens the ring box. At start it looks up the box parts and hides the zoomed ring, the opened
 * box, the four heads and the box front. Clicking this area with the second ring selected uses up
 * the ring, hides the closed box, shows all of those parts and plays the box sound.
 */
using UnityEngine;

/// <summary>
/// Script to Handle small ring Click
/// Only for Scene -21
/// </summary>
public class smallRingArea : MonoBehaviour
{

    private SceneController sceneController;
    private InventoryScript invScript;
    private GameObject s21Ring2Zoomed, s21Box1, s21Boxopened, s21BoxFront, s21head1, s21head2, s21head3, s21head4;

    // Use this for initialization
    void Start()
    {
        sceneController = Camera.main.GetComponent<SceneController>();
        invScript = sceneController.getInventoryScript();
        s21Ring2Zoomed = sceneController.getGameObject("S21Ring22Zoomed");
        s21Box1 = sceneController.getGameObject("S21Box1");
        s21BoxFront = sceneController.getGameObject("S21BoxFront");
        s21Boxopened = sceneController.getGameObject("S21Boxopened");
        s21head1 = sceneController.getGameObject("S21head1");
        s21head2 = sceneController.getGameObject("S21head2");
        s21head3 = sceneController.getGameObject("S21head3");
        s21head4 = sceneController.getGameObject("S21head4");
        // These stay hidden until the ring is used, and they are shown together.
        s21Ring2Zoomed.SetActive(false);
        s21Boxopened.SetActive(false);
        s21head1.SetActive(false);
        s21head2.SetActive(false);
        s21head3.SetActive(false);
        s21head4.SetActive(false);
        s21BoxFront.SetActive(false);
    }



    void OnMouseDown()
    {
        if(invScript.GetSelectedInv() != null && invScript.GetSelectedInv().name == "Ring2ndInv")
        {
            
            // The item is removed before the scene changes, so it can't be used twice.
            invScript.RemoveFromInventory(invScript.GetSelectedInv());
            s21Box1.SetActive(false);
            s21Ring2Zoomed.SetActive(true);
            s21Boxopened.SetActive(true);
            s21head1.SetActive(true);
            s21head2.SetActive(true);
            s21head3.SetActive(true);
            s21head4.SetActive(true);
            s21BoxFront.SetActive(true);
            GameController.controller.playSound("BoxOpen");
        }
    }

    
}
