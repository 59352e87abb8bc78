/*
 * A yellow gem pickup that starts inactive. Clicking it hides the pickup, shows GemYellowZoom and
 * adds GemYellowInv to the inventory together with it.
 */
using UnityEngine;
using UnityEngine.UI;

public class GemYellow2 : MonoBehaviour
{

    private SceneController sceneController;
    private SpriteResolver spriteResolver;
    private GameObject key, keyInv;
    private InventoryScript invScript;

    void Start()
    {
        sceneController = Camera.main.GetComponent<SceneController>();
        spriteResolver = sceneController.getSpriteResolver();
        invScript = sceneController.getInventoryScript();
        key = sceneController.getGameObject("GemYellowZoom");
        keyInv = sceneController.getGameObject("GemYellowInv");
        key.SetActive(false);
        // It can only be clicked after other code activates it.
        this.gameObject.SetActive(false);

    }

    void OnMouseDown()
    {
        this.gameObject.SetActive(false);
        key.SetActive(true);
        invScript.AddToInventory(keyInv, key);
    }
}
