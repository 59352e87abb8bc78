/*
 * Places the wooden brick at the sword pillar. Clicking with the brick item selected hides this
 * object, shows the placed brick and removes the item. It then tells the sword pillar to raise all
 * seven swords, which also makes them draggable.
 */
using UnityEngine;

/// <summary>
/// Script to Handle S - 22 Wooden Brick Sword
/// Only for Scene -22
/// </summary>
public class WoodenBrickSword : MonoBehaviour
{

    private SceneController sceneController;
    private SwordPillerScript swordPillerScript;
    private InventoryScript invScript;
    private GameObject woodenBrickForP2;

    void Start()
    {
        sceneController = Camera.main.GetComponent<SceneController>();
        // The pillar script is looked up through the popup object named S22Piller2Zoomed1.
        swordPillerScript = sceneController.getGameObject("S22Piller2Zoomed1").GetComponent<SwordPillerScript>();
        invScript = sceneController.getInventoryScript();
        woodenBrickForP2 = sceneController.getGameObject("WoodenBrickForP2");

        woodenBrickForP2.SetActive(false);
    }

    void OnMouseDown()
    {
        if (invScript.GetSelectedInv() != null && invScript.GetSelectedInv().name == "WoodenBrick1Inv")
        {
            this.gameObject.SetActive(false);
            woodenBrickForP2.SetActive(true);
            invScript.RemoveFromInventory(invScript.GetSelectedInv());

            swordPillerScript.moveAllSwords();
        }
    }
}
