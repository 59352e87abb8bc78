/*
 * Hidden at start and shown by the grill door only while the door is raised. A click with no popup
 * and one of three plank items selected asks the door to take a plank. The item leaves the
 * inventory only if the door accepts it.
 */
using UnityEngine;

public class GrillPlankArea : MonoBehaviour
{
    SceneController sceneController;
    InventoryScript invScript;
    SpriteResolver spriteResolver;
    GrillDoorScript grillDoorScript;
    GameObject grilDoor;

    // Start is called before the first frame update
    void Start()
    {
        sceneController = Camera.main.GetComponent<SceneController>();
        invScript = sceneController.getInventoryScript();
        spriteResolver = sceneController.getSpriteResolver();
        grilDoor = sceneController.getGameObject("S17GrilDoor");
        // The door object is looked up again here to reach its script.
        grillDoorScript = sceneController.getGameObject("S17GrilDoor").GetComponent<GrillDoorScript>();
        gameObject.SetActive(false);
    }

    private void OnMouseDown()
    {
        if(!sceneController.isPopupSet())
        {
            print("invScript: "+ (invScript.GetSelectedInv() != null ? invScript.GetSelectedInv().name : "none"));
            if (invScript.GetSelectedInv() != null)
            {
                // All three plank item names are accepted, so each of them counts as a single
                // plank.
                if (invScript.GetSelectedInv().name == "WoodenPlankInv" || invScript.GetSelectedInv().name == "WoodenPlank1Inv" || invScript.GetSelectedInv().name == "WoodenPlank2Inv")
                {
                    bool plankset  = grillDoorScript.SetPlank();
                    // SetPlank returns false once both slots are full, and then the plank stays in
                    // the inventory.
                    if(plankset)
                    {
                        invScript.RemoveFromInventory(invScript.GetSelectedInv());
                    }
                   
                }
            }
        }
    }
}
