/*
 * Scroll pickup: at startup it registers ScrollInventory and hides the big scroll. A click hides
 * this object, shows the big scroll and adds the item. Unlike the other pickups in this scene, it
 * does not check for an open popup.
 */
using UnityEngine;

public class ScrollDisplay : MonoBehaviour
{
    SceneController sceneController;
    SpriteResolver spriteResolver;
    GameObject key;
    GameObject keyInv;
    InventoryScript invScript;

    // Start is called before the first frame update
    void Start()
    {
        sceneController = Camera.main.GetComponent<SceneController>();
        spriteResolver = sceneController.getSpriteResolver();
        invScript = sceneController.getInventoryScript();
        key = sceneController.getGameObject("ScrollBig");
        keyInv = sceneController.getGameObject("ScrollInventory");
        invScript.addInvObject(keyInv);
        key.SetActive(false);

    }
    private void OnMouseDown()
    {
        gameObject.SetActive(false);
        key.SetActive(true);
        invScript.AddToInventory(keyInv, key);
    }

}
