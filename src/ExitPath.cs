/*
 * Clicking this exit, when no popup is open, makes the stone door script show the second
 * background on the first click and the climax on any later click, then hides the exit.
 */
using UnityEngine;

public class ExitPath : MonoBehaviour
{

    private SceneController sceneController;
    private StoneDoorScript stoneDoorScript;
    private BoxCollider2D col;
    private bool bg2Set;

    void Start()
    {
        sceneController = Camera.main.GetComponent<SceneController>();
        stoneDoorScript = sceneController.getGameObject("StoneDoorObj").GetComponent<StoneDoorScript>();
        col = this.gameObject.GetComponent<BoxCollider2D>();
    }

    void OnMouseDown()
    {
        if (!sceneController.isPopupSet())
        {
            col.enabled = false;
            
            // bg2Set is not reset, so once the object is enabled again every further click goes to
            // showClimax.
            if(!bg2Set)
            {
                bg2Set = true;
                stoneDoorScript.showBg2();
            }else
            {
                stoneDoorScript.showClimax();
            }
            this.gameObject.SetActive(false);
            col.enabled = true;
        }
        
    }
}
