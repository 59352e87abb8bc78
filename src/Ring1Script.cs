/*
 * Registers seven inventory items (the four heads, the key and both rings) with the inventory on
 * start. Clicking the first ring while no popup is open collects it.
 */
using UnityEngine;

public class Ring1Script : MonoBehaviour {
    private SceneController sceneController;
    private SpriteResolver spriteResolver;
    private GameObject ring1stInv;
    private GameObject ring2ndInv;
    private GameObject keyInv;
    private GameObject head1Inv;
    private GameObject head2Inv;
    private GameObject head3Inv;
    private GameObject head4Inv;
    private InventoryScript invScript;

	void Start () {
        sceneController = Camera.main.GetComponent<SceneController>();
        spriteResolver = sceneController.getSpriteResolver();
        invScript = sceneController.getInventoryScript();
        ring1stInv = sceneController.getGameObject("Ring1stInv");
        ring2ndInv = sceneController.getGameObject("Ring2ndInv");
        keyInv = sceneController.getGameObject("S21KeyInv");
        head1Inv = sceneController.getGameObject("Head1st1Inv");
        head2Inv = sceneController.getGameObject("Head2nd1Inv");
        head3Inv = sceneController.getGameObject("Head3rd1Inv");
        head4Inv = sceneController.getGameObject("Head4rth1Inv");
        invScript.addInvObject(head1Inv);
        invScript.addInvObject(head2Inv);
        invScript.addInvObject(head3Inv);
        invScript.addInvObject(head4Inv);
        invScript.addInvObject(keyInv);
        invScript.addInvObject(ring2ndInv);
        invScript.addInvObject(ring1stInv);
    }
    void OnMouseDown()
    {
        if (!sceneController.isPopupSet())
        {
            // The collider is disabled before the ring is added, so later clicks cannot add it
            // again.
            gameObject.GetComponent<BoxCollider2D>().enabled = false;
            // Passes this scene object along with the Ring1stInv item.
            invScript.AddToInventory(ring1stInv, gameObject);
        }
    }
}
