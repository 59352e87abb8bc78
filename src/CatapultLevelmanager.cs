/*
 * Sets up a level when it starts, using the SceneController found on the main camera. Start sets
 * the "Bg" background and registers five popup names. SetScene then hides nine named scene objects
 * before the sprite pair table is handed to the controller. The controller does the lookups, so
 * each name here must match an object or sprite it can find.
 */
using UnityEngine;

public class CatapultLevelmanager : MonoBehaviour {
private SceneController m_sceneController;
private RaycastHit2D m_hit;
 /// <summary>
 /// A 34-row, two-column table of sprite names passed to setSceneDiffSprites. In each row the
 /// second column is the shared base name, such as the five "HintgemOrange N" rows that all pair
 /// with "HintgemOrange". The last row instead pairs "PanelInventory" with "PanelInventoryGlow".
 /// </summary>
 private string[,] diffTextureArr = new string[,]{
        
        {"CatapultWheel1","CatapultWheel"},
        {"CatapultWheel2","CatapultWheel"},
         {"HintgemOrange 1","HintgemOrange"},
        {"HintgemOrange 2","HintgemOrange"},
        {"HintgemOrange 3","HintgemOrange"},
        {"HintgemOrange 4","HintgemOrange"},
        {"HintgemOrange 5","HintgemOrange"},
        {"HintGemyellow 1","HintGemyellow"},
        {"HintGemyellow 2","HintGemyellow"},
        {"HintGemyellow 3","HintGemyellow"},
        {"HintGemyellow 4","HintGemyellow"},
        {"HintGemyellow 5","HintGemyellow"},
        {"HintGemblue 1","HintGemblue"},
        {"HintGemblue 2","HintGemblue"},
        {"HintGemblue 3","HintGemblue"},
        {"HintGemblue 4","HintGemblue"},
        {"HintGemblue 5","HintGemblue"},
        {"HintGemgreen 1","HintGemgreen"},
        {"HintGemgreen 2","HintGemgreen"},
        {"HintGemgreen 3","HintGemgreen"},
        {"HintGemgreen 4","HintGemgreen"},
        {"HintGemgreen 5","HintGemgreen"},
        {"HintGemred 1","HintGemred"},
        {"HintGemred 2","HintGemred"},
        {"HintGemred 3","HintGemred"},
        {"HintGemred 4","HintGemred"},
        {"HintGemred 5","HintGemred"},
        {"Hintgemviolet 1","Hintgemviolet"},
        {"Hintgemviolet 2","Hintgemviolet"},
        {"Hintgemviolet 3","Hintgemviolet"},
        {"Hintgemviolet 4","Hintgemviolet"},
        {"Hintgemviolet 5","Hintgemviolet"},
        {"PanelInventory","PanelInventoryGlow"}
        };
// Use this for initialization
	void Start () {
		// Every later step goes through this reference. A main camera without a SceneController
		// would fail here.
		m_sceneController = Camera.main.GetComponent<SceneController>();
		m_sceneController.setBg("Bg");
		m_sceneController.addPopups(new string[]{"BgForBox", "BGForTattoo", "BottleBg", "ColorCodeBg", "HintPannel"});
        // Runs before setSceneDiffSprites, so the objects are already hidden when the table is
        // applied.
        SetScene();
        m_sceneController.setSceneDiffSprites(diffTextureArr);
	}
	void SetScene()
    {
        // Each getGameObject result is deactivated directly. A name the controller cannot resolve
        // would stop the rest of this list.
        m_sceneController.getGameObject("DoorOpend").SetActive(false);
        m_sceneController.getGameObject("Tattoo2").SetActive(false);
        m_sceneController.getGameObject("GlassBreaked").SetActive(false);
        m_sceneController.getGameObject("Scene20BoxOpenedFront").SetActive(false);
        m_sceneController.getGameObject("Scene20BoxOpenedBack").SetActive(false);
        m_sceneController.getGameObject("WeaponInBox").SetActive(false);
        m_sceneController.getGameObject("TattooZoomed2").SetActive(false);
        m_sceneController.getGameObject("BottleTop02").SetActive(false);
        m_sceneController.getGameObject("S20keyInBottle").SetActive(false);
    }
}
