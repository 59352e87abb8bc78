/*
 * Lets each of the four head pickups add its matching head item to the inventory when clicked,
 * choosing the item by this object's name.
 */
using UnityEngine;

public class S21headScript : MonoBehaviour
{
    private SceneController sceneController;
    private SpriteResolver spriteResolver;
    private GameObject head1Inv;
    private GameObject head2Inv;
    private GameObject head3Inv;
    private GameObject head4Inv;
    private InventoryScript invScript;

    void Start()
    {
        sceneController = Camera.main.GetComponent<SceneController>();
        spriteResolver = sceneController.getSpriteResolver();
        invScript = sceneController.getInventoryScript();
        head1Inv = sceneController.getGameObject("Head1st1Inv");
        head2Inv = sceneController.getGameObject("Head2nd1Inv");
        head3Inv = sceneController.getGameObject("Head3rd1Inv");
        head4Inv = sceneController.getGameObject("Head4rth1Inv");
    }
    void OnMouseDown()
    {
        // The collider is disabled before the name check, so an object with any other name loses
        // its collider without adding anything.
        gameObject.GetComponent<BoxCollider2D>().enabled = false;
        // The names are distinct, so at most one branch runs and each click adds at most one item.
        if (this.gameObject.name == "S21head1")
        {
            invScript.AddToInventory(head1Inv, gameObject);
        }
        if (this.gameObject.name == "S21head2")
        {
            invScript.AddToInventory(head2Inv, gameObject);
        }
        if (this.gameObject.name == "S21head3")
        {
            invScript.AddToInventory(head3Inv, gameObject);
        }
        if (this.gameObject.name == "S21head4")
        {
            invScript.AddToInventory(head4Inv, gameObject);
        }
    }
}
