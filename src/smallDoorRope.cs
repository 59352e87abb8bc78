/*
 * A door tied shut by a rope that is cut with Sword01. At start it hides the second rope, both
 * splash effects and the open door, and passes the scene's difference-sprite pairs to the scene
 * controller. Clicking the door with the sword selected and no popup open uses up the sword and
 * starts a timed sequence. Each step waits 0.8 seconds, and the counter ropeCutVr chooses which
 * step runs.
 */
using UnityEngine;
using System.Collections;

public class smallDoorRope : MonoBehaviour {
		
    SceneController sceneController;
    InventoryScript invScript;
    GameObject ropeOnDoor1;
    GameObject ropeOnDoor2;
    GameObject splash1;
    GameObject doorClosed;
    GameObject doorOpened;
    GameObject splash2;
    /// <summary>
    /// Counts the steps of the cut sequence; showRopeCutrtn increments it before choosing a step.
    /// </summary>
    int ropeCutVr;
	
    // Use this for initialization
		void Start ()
		{
			sceneController = Camera.main.GetComponent<SceneController> ();		
			invScript = sceneController.getInventoryScript ();			
			
			ropeOnDoor1 = sceneController.getGameObject ("RopeOnDoor1");
			ropeOnDoor2 = sceneController.getGameObject ("RopeOnDoor2");
			splash1 = sceneController.getGameObject ("Splash1");
			splash2 = sceneController.getGameObject ("Splash2");
			doorClosed = sceneController.getGameObject("DoorClosed"); 
			doorOpened = sceneController.getGameObject("DoorOpened"); 			
			ropeOnDoor2.SetActive(false);			
			splash1.SetActive(false);
			splash2.SetActive(false);	
			doorOpened.SetActive(false);
		var diffTextureArr = new string[,] {
            { "Boxtop02", "BoxTop01" },{ "Object19", "Object10" },{ "Object20", "Object18" },
            { "Object21", "Object7" },{ "Object22", "Object13" },{ "Object23", "Object6" },
            { "Object24", "Object9" },{ "Object25", "Object15" },{ "Object26", "Object8" },
            { "Object27", "Object1" },{ "Object28", "Object5" },{ "Object29", "Object7" },
            { "Object30", "Object11" },{ "Object31", "Object14" },{ "Object32", "Object15" },
            { "Object33", "Object16" },{ "Object34", "Object18" },{ "Object35", "Object10" },
            { "Object36", "Object12" },{ "Object37", "Object2" },{ "Object38", "Object3" }
        };           
			sceneController.setSceneDiffSprites (diffTextureArr);		
		}

    void OnMouseDown ()
    {
        if (sceneController.isPopupSet () == false && invScript.GetSelectedInv () != null && invScript.GetSelectedInv ().name == "Sword01") {
            invScript.RemoveFromInventory (invScript.GetSelectedInv ());					
            showRopeCut ();				
        }
    }

    void showRopeCut ()
    {
            GameController.controller.playSound("Cut");
			splash2.SetActive (true);
			StartCoroutine (showRopeCutrtn ());
	}

    /// <summary>
    /// Order: splash2 appears on the click, then splash1 replaces it, then the cut rope replaces
    /// the whole rope, then the rope goes and the door opens. The third step starts no further
    /// wait, which ends the chain.
    /// </summary>
    IEnumerator showRopeCutrtn ()
    {
        yield return new WaitForSeconds (.8f);
        ropeCutVr++;
        if (ropeCutVr == 1) {
            showRopeCut1 ();
        } else if (ropeCutVr == 2) {
            showRopeCut2 ();
        } else if (ropeCutVr == 3) {
            showRopeCut3 ();
        }
    }

    void showRopeCut1 ()
    {
        splash2.SetActive (false);
        splash1.SetActive (true);
        StartCoroutine (showRopeCutrtn ());
    }    

    void showRopeCut2 ()
    {
        splash1.SetActive (false);
        ropeOnDoor1.SetActive (false);        
        ropeOnDoor2.SetActive (true);
        StartCoroutine (showRopeCutrtn ());
    }   

    void showRopeCut3 ()
    {       
        ropeOnDoor2.SetActive (false);
        // Level completion is reported before the open door is shown.
        sceneController.setLevelComplete();	
        doorOpened.SetActive (true);
        doorClosed.SetActive (false);
    }  
}
