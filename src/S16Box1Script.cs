/*
 * Registers the scene's popup names and the two key items at startup. A click with no popup open
 * shows the BoxBg popup. It then lets the head puzzle drop a pending solved state.
 */
using UnityEngine;
using UnityEngine.UI;

public class S16Box1Script : MonoBehaviour
{
    SceneController sceneController;
    InventoryScript invScript;
    GameObject keyInv;
    GameObject redKeyInv;
    S16BoxPuzzleScript s16BoxPzzlScript;

    // Start is called before the first frame update
    void Start()
    {
        sceneController = Camera.main.GetComponent<SceneController>();
        invScript = sceneController.getInventoryScript();
        s16BoxPzzlScript = sceneController.getGameObject("BoxBg").GetComponent<S16BoxPuzzleScript>();
        sceneController.addPopups(new string[] {"BoxBg", "BoxBg1", "Scroll", "DoorCloseup" });
        keyInv = sceneController.getGameObject("GreenKeyInventory");
        redKeyInv = sceneController.getGameObject("RedKeyInventory");
        invScript.addInvObject(keyInv);
        invScript.addInvObject(redKeyInv);
    }

    void OnMouseDown()
    {
        if(!sceneController.isPopupSet())
        {
            sceneController.showPopup("BoxBg");
            // If the heads were solved less than two seconds ago and the box top was not clicked,
            // this resets them at once instead of waiting for the timer.
            s16BoxPzzlScript.checkHeadWait();
        }
    }
}
