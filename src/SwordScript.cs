/*
 * Drags one sword up and down. Each frame of a drag, the pointer's vertical movement since the
 * last frame is added to the sword's height, clamped to a fixed band, with x kept. On release, the
 * overall direction is worked out and the sword pillar is asked to check the arrangement.
 */
using UnityEngine;

/// <summary>
/// Script to Handle S-22 sword Puzzle
/// Only for Scene -22
/// </summary>
public class SwordScript : MonoBehaviour
{

    private SceneController sceneController;
    private SpriteResolver spriteResolver;
    private SwordPillerScript swordPillerScript;
    private Vector2 initPos, finalPos, startPos;

    // Use this for initialization
    void Start()
    {
        sceneController = Camera.main.GetComponent<SceneController>();
        swordPillerScript = sceneController.getGameObject("S22Piller2Zoomed1").GetComponent<SwordPillerScript>();
        spriteResolver = sceneController.getSpriteResolver();
    }

    void OnMouseDown()
    {
        initPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        startPos = initPos;
        GameController.controller.playSound ("MoveCube");
    }
    void OnMouseDrag()
    {
        finalPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        Vector2 pos = finalPos - initPos;
        // The height stays between the converted values of -0.76 and -0.24, so a sword can't leave
        // its slot.
        pos.y = Mathf.Clamp(this.gameObject.transform.position.y + pos.y, spriteResolver.convertHeight(-0.76f), spriteResolver.convertHeight(-0.24f));
        Vector2 newPos = new Vector2(this.gameObject.transform.position.x, pos.y);
        this.gameObject.transform.position = newPos;
        // Resetting the reference point makes each frame apply only the new movement.
        initPos = finalPos;
    }
    void OnMouseUp()
    {
        // Direction compares the release point with the press point; zero movement counts as down.
        Vector2 v2 = finalPos - startPos;
        string motion = "down";
        if (v2.y > 0)
            motion = "up";
        print ("swipeDirection: "+motion);
        swordPillerScript.checkSword(this.gameObject, finalPos.y, motion);
    }
}
