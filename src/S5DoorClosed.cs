/*
 * Sets up the scene's difference-sprite pairs at start. When clicked with S5KeyInv selected, it
 * uses up the key, marks the level complete and swaps the closed door for the open one.
 */
using UnityEngine;

public class S5DoorClosed : MonoBehaviour {

    private SceneController sceneController;
    private InventoryScript invScript;
    private GameObject doorOpened;   
    
    // Use this for initialization
    void Start ()
    {
        sceneController = Camera.main.GetComponent<SceneController> ();
        invScript = sceneController.getInventoryScript ();
        doorOpened = sceneController.getGameObject ("doorOpen");
        doorOpened.SetActive (false);
        // Each of the ten rows pairs two object names passed to setSceneDiffSprites.
        var diffTextureArr = new string[,] {
            { "pot2", "Pot1" },{ "pot5", "pot3" },{ "pot6", "pot4" },
            { "PP8", "PP1" },{ "PP9", "PP2" },{ "PP10", "PP3" },
            { "PP11", "PP4" },{ "PP12", "PP5" },{ "PP13", "PP6" },
            { "PP14", "PP7" }
        };           
        sceneController.setSceneDiffSprites (diffTextureArr);
    }
    
    void OnMouseDown ()
    {
        if (invScript.GetSelectedInv() != null && invScript.GetSelectedInv().name == "S5KeyInv") {
            invScript.RemoveFromInventory (invScript.GetSelectedInv());									
            sceneController.setLevelComplete ();
            doorOpened.SetActive (true);
            gameObject.SetActive (false);
        }
    }  
}
