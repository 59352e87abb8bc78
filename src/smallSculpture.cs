/*
 * On Start, registers this scene's popup names and a table of name pairs with the SceneController.
 * A click while no popup is open shows the "S19ActivityBg2" popup.
 */
using UnityEngine;

public class smallSculpture : MonoBehaviour
{
    private SceneController sceneController;

    /// <summary>
    /// Each of the 24 rows pairs one name with a second name, such as "Body3" with "Body1".
    /// setSceneDiffSprites receives the whole table.
    /// </summary>
    private string[,] diffTextureArr = new string[24, 2]
    {
    { "S19Coin1", "S19Coin" },
    { "S19Coin2", "S19Coin" },
    { "S19Coin3", "S19Coin" },
    { "S19Coin4", "S19Coin" },
    { "S19Coin5", "S19Coin" },
    { "S19Coin6", "S19Coin" },
    { "S19Coin7", "S19Coin" },
    { "S19Coin8", "S19Coin" },
    { "S19Coin9", "S19Coin" },
    { "S19Coin10", "S19Coin" },
    { "S19SwordZoomed1", "S19SwordZoomed" },
    { "Body2", "Body1" },
    { "Body2Glow", "Body1Glow" },
    { "Rightleg2", "Rightleg1" },
    { "Rightleg2Glow", "Rightleg1Glow" },
    { "Body3", "Body1" },
    { "Body3Glow", "Body1Glow" },
    { "Rightleg3", "Rightleg1" },
    { "Rightleg3Glow", "Rightleg1Glow" },
    { "Leftleg3", "Leftleg2" },
    { "Leftleg3Glow", "Leftleg2Glow" },
    { "Scroll1", "Scroll" },
    { "S19Sword1Inv", "S19SwordInv" },
    { "Scroll1Inventory", "ScrollInventory" }
    };

    private void Start()
    {
        sceneController = Camera.main.GetComponent<SceneController>();
        // Both popups shown in this scene by click, "S19ActivityBg1" from the board and
        // "S19ActivityBg2" here, are among these three names.
        sceneController.addPopups(new string[3] { "S19ActivityBg1", "S19ActivityBg2", "Scroll1" });
        sceneController.setSceneDiffSprites(diffTextureArr);
    }

    private void OnMouseDown()
    {
        if (!sceneController.isPopupSet())
        {
            sceneController.showPopup("S19ActivityBg2");
        }
    }
}
