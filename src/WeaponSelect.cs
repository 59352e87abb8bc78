/*
 * Lets the weapon in the scene be picked up: a click moves the hidden zoomed weapon to this spot,
 * shows it, adds Weapon1Inv to the inventory and deactivates this object.
 */
using UnityEngine;
using UnityEngine.UI;


public class WeaponSelect : MonoBehaviour
{
    private SceneController sceneController;
    private SpriteResolver spriteResolver;
    private GameObject weaponZooed;
    private GameObject weaponInv;
    private InventoryScript invScript;

    void Start()
    {
        sceneController = Camera.main.GetComponent<SceneController>();
        spriteResolver = sceneController.getSpriteResolver();
        invScript = sceneController.getInventoryScript();
        weaponZooed = sceneController.getGameObject("WeaponZoomed");
        weaponInv = sceneController.getGameObject("Weapon1Inv");
        weaponZooed.SetActive(false);
    }
    void OnMouseDown()
    {
        weaponZooed.transform.position = transform.position;
        weaponZooed.SetActive(true);
        invScript.AddToInventory(weaponInv, weaponZooed);
        // Once deactivated, the pickup can no longer be clicked, so the weapon is added only once.
        this.gameObject.SetActive(false);
    }
}
