/*
 * Hides its own sprite until the player clicks it with Ring1stInv selected. That click shows the
 * sprite, uses up the ring and enables wheel dragging on the activity script.
 */
using UnityEngine;

public class S21Ring1Zoomed : MonoBehaviour
{
    private SceneController sceneController;
    private InventoryScript invScript;
    private S21ActivityScript s21ActivityScript;
    private SpriteRenderer symblsprt;

	void Start () {
        sceneController = Camera.main.GetComponent<SceneController>();
        invScript = sceneController.getInventoryScript();
        s21ActivityScript = sceneController.getGameObject("S21ActivityBg").GetComponent<S21ActivityScript>();
        symblsprt = gameObject.GetComponent<SpriteRenderer>();
        symblsprt.enabled = false;
    }
    void OnMouseDown()
    {
        if (invScript.GetSelectedInv() != null && invScript.GetSelectedInv().name == "Ring1stInv")
        {
            symblsprt.enabled = true;
            invScript.RemoveFromInventory(invScript.GetSelectedInv());
            // Until this call the wheels ignore drags, because S21WheelScript reads this flag on
            // each press.
            s21ActivityScript.setDragEnable();
        }        
    }
}
