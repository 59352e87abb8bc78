/*
 * Forwards clicks, when no popup is open, to the TableMirrorsScript given through
 * setMirrorsScript; that setter has to run before any click.
 */
using UnityEngine;

public class TableMirrorScript : MonoBehaviour {

	private SceneController sceneController;
	private TableMirrorsScript tableMirrorsScript;
	
	// Use this for initialization
	void Start () {
		sceneController = Camera.main.GetComponent<SceneController>();
	}
	
	public void setMirrorsScript(TableMirrorsScript scrpt)
	{
		tableMirrorsScript = scrpt;
	}

	void OnMouseDown()
	{
		if(!sceneController.isPopupSet())
		{
			tableMirrorsScript.changeMirror(gameObject);
		}
	}
}
