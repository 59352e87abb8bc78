/*
 * Acts as a pickup for the balls: a click shows BallsZoomed where this object stands, adds
 * BallsToInv to the inventory paired with that zoomed object, and hides this object.
 */
using UnityEngine;

public class ColorBallSelect : MonoBehaviour {

    SceneController sceneController;
    SpriteResolver spriteResolver;

    GameObject ballZoomed;
    GameObject ballInv;

    InventoryScript invScript;

    private void Start()
    {
        sceneController = Camera.main.GetComponent<SceneController>();
        spriteResolver = sceneController.getSpriteResolver();
        invScript = sceneController.getInventoryScript();

        ballZoomed = sceneController.getGameObject("BallsZoomed");
        ballInv = sceneController.getGameObject("BallsToInv");

        ballZoomed.SetActive(false);
        // Hides itself at start, so it takes clicks only after it is set active again.
        gameObject.SetActive(false);
    }

    private void OnMouseDown()
    {
        ballZoomed.transform.position = transform.position;
        ballZoomed.SetActive(true);
        invScript.AddToInventory(ballInv, ballZoomed);
        gameObject.SetActive(false);
    }
}
