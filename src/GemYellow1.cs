/*
 * A socket whose sprite starts hidden. Clicking it with GemYellowInv selected shows the sprite,
 * removes that item from the inventory and asks the mummy script to reveal any newly active gems.
 */
using UnityEngine;
using UnityEngine.UI;

public class GemYellow1 : MonoBehaviour
{

    private SceneController sceneController;
    private InventoryScript invScript;
    private SpriteRenderer gemsprt;
    private S30MummyScript s30MummyScript;

    void Start()
    {
        sceneController = Camera.main.GetComponent<SceneController>();
        invScript = sceneController.getInventoryScript();
        gemsprt = this.gameObject.GetComponent<SpriteRenderer>();
        s30MummyScript = sceneController.getGameObject("MummyBg").GetComponent<S30MummyScript>();
        gemsprt.enabled = false;
    }

    void OnMouseDown()
    {
        // The selected item is checked for null first, because clicking with no item selected
        // would otherwise fail on name.
        if (invScript.GetSelectedInv() != null && invScript.GetSelectedInv().name == "GemYellowInv")
        {
            gemsprt.enabled = true;
            invScript.RemoveFromInventory(invScript.GetSelectedInv());
            s30MummyScript.showGems();
            GameController.controller.playSound("SymbolClueFound");
        }

    }
}
