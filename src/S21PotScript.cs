/*
 * Keeps the opened box, its front, the second ring image and four head pickups hidden until the
 * player clicks with Ring2ndInv selected. That click uses up the ring, hides the closed box and
 * shows all of them.
 */
using UnityEngine;

public class S21PotScript : MonoBehaviour {
    private SceneController sceneController;
    private InventoryScript invScript;
    private GameObject s21Ring2Zoomed;
    private GameObject s21Box1;
    private GameObject s21Boxopened;
    private GameObject s21BoxFront;
    private GameObject s21head1;
    private GameObject s21head2;
    private GameObject s21head3;
    private GameObject s21head4;

    void Start()
    {
        sceneController = Camera.main.GetComponent<SceneController>();
        invScript = sceneController.getInventoryScript();
        s21Ring2Zoomed = sceneController.getGameObject("S21Ring2Zoomed");
        s21Box1 = sceneController.getGameObject("S21Box1");
        s21BoxFront = sceneController.getGameObject("S21BoxFront");
        s21Boxopened = sceneController.getGameObject("S21Boxopened");
        s21head1 = sceneController.getGameObject("S21head1");
        s21head2 = sceneController.getGameObject("S21head2");
        s21head3 = sceneController.getGameObject("S21head3");
        s21head4 = sceneController.getGameObject("S21head4");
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
        // Any other selection, or none, leaves the scene unchanged.
        if (invScript.GetSelectedInv() != null && invScript.GetSelectedInv().name == "Ring2ndInv")
        {
            invScript.RemoveFromInventory(invScript.GetSelectedInv());
            s21Box1.SetActive(false);
            s21Ring2Zoomed.SetActive(true);
            s21Boxopened.SetActive(true);
            // The heads shown here are named S21head1 to S21head4, the same names S21headScript
            // checks to choose which head item to add.
            s21head1.SetActive(true);
            s21head2.SetActive(true);
            s21head3.SetActive(true);
            s21head4.SetActive(true);
            s21BoxFront.SetActive(true);
        }
    }
}
