/*
 * Lets the player lift a globe vertically and drop it. On release the globe eases down to its
 * floor over two seconds. If it was let go high enough, it shatters when it lands and the broken
 * globe and the key appear. dragenabl gates both drag and release: a press sets it, a release
 * clears it, and only globecomplete restores it, after a drop that was too low.
 */
using UnityEngine;

public class GlobeToLiftScript : MonoBehaviour
{
    SceneController sceneController;
    SpriteResolver spriteResolver;
    GameObject globebreaked;
    GameObject keyInbrkedGlobe;
    Vector2 initPos;
    Vector2 finalPos;
    Vector2 startPos;
    bool globecmplt;
    bool dragenabl = true;

    // Start is called before the first frame update
    void Start()
    {
        sceneController = Camera.main.GetComponent<SceneController>();
        globebreaked = sceneController.getGameObject("Globebreaked");
        keyInbrkedGlobe = sceneController.getGameObject("keyInbreakedGlobe");
        spriteResolver = sceneController.getSpriteResolver();
        globebreaked.SetActive(false);
    }
    
    private void OnMouseDown()
    {
        if (!sceneController.isPopupSet() && GetComponent<iTween>() == null)
        {
            // Dragging is refused while a popup is open, so the globe cannot move behind a
            // close-up, and while the globe is still falling.
            dragenabl = true;
            initPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            startPos = initPos;
        }
        else
        {
            dragenabl = false;
        }
        
    }
    private void OnMouseDrag()
    {
        if (dragenabl)
        {
            finalPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            // The globe moves by the pointer's world-space change each frame rather than jumping
            // to the pointer, so grabbing it off-centre does not make it jump.
            Vector2 rtpos = finalPos - initPos;
            // Height is kept within convertHeight(-0.4) to convertHeight(0.7), and x never
            // changes.
            rtpos.y = Mathf.Clamp((gameObject.transform.position.y + rtpos.y), spriteResolver.convertHeight(-0.4f), spriteResolver.convertHeight(0.7f));
            Vector2 tpos2 = new Vector2(gameObject.transform.position.x, rtpos.y);
            gameObject.transform.position = tpos2;
            initPos = finalPos;
        }
        
    }
    private void OnMouseUp()
    {
        if (dragenabl)
        {
            dragenabl = false;
            // The break threshold is 0.5, below the 0.7 ceiling, so the globe must be released in
            // the top 0.2 of its travel.
            if (gameObject.transform.position.y > spriteResolver.convertHeight(0.5f))
            {
                globecmplt = true;
            }
            // iTween calls globecomplete on this object by name when the fall ends, so the method
            // name must match this string.
            iTween.MoveTo(gameObject, iTween.Hash("y", spriteResolver.convertHeight(-0.4f), "easeType", "easeOutCubic", "time", 2.0f, "oncomplete", "globecomplete", "oncompletetarget", gameObject));
        }
        
    }
    public void globecomplete()
    {
        if (globecmplt)
        {
            GameController.controller.playSound("GlassBreak2");
            gameObject.SetActive(false);
            globebreaked.SetActive(true);
            keyInbrkedGlobe.SetActive(true);
        }
        else
        {
            // A low drop lets the player try again.
            dragenabl = true;
        }
       
    }

}
