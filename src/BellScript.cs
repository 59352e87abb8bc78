/*
 * Lets the player swing a bell into a wall until the wall breaks open. Dragging pushes the bell to
 * the right, and each fast hit on an object tagged Wall counts toward breakVr. Every second
 * counted hit shows the next crack, and the fifth crack stage shows the exit and removes the wall.
 * Start must run first, because it fills crackList, rescales the six hinge joints and registers
 * sprite swaps.
 */
using System.Collections.Generic;
using UnityEngine;

public class BellScript : MonoBehaviour
{
    private SceneController sceneController;
    private SpriteResolver spriteResolver;
    /// <summary>
    /// Indices 0-3 hold Cracked01 to Cracked04 and index 4 holds WayToNextRoom; showWallBreak
    /// depends on this order.
    /// </summary>
    private List<GameObject> crackList = new List<GameObject>();
    private int breakVr;
    private GameObject wall;
    /// <summary>
    /// Index 0 is the bell's own joint; indices 1-5 come from the objects Chain1 to Chain5.
    /// </summary>
    private HingeJoint2D[] hingeJointArr = new HingeJoint2D[6];
    private Rigidbody2D rig;
    int forceVal = 20;

    /// <summary>
    /// Each row pairs an object name with a sprite name and is handed to setSceneDiffSprites.
    /// </summary>
    private string[,] diffTextureArr =  new string[,] {{"BellBase","Bell"},{"Chain1","Chain02"},{"Chain2","Chain02"},{"Chain3","Chain02"},{"Chain4","Chain02"},{"Chain5","Chain02"},{"Chain6","Chain01"},{"WayToNextRoom","WayTONext"}
    };
    void Start()
    {
        sceneController = Camera.main.GetComponent<SceneController>();
        spriteResolver = sceneController.getSpriteResolver();
        rig = GetComponent<Rigidbody2D>();
        for (int i = 1; i < 5; i++)
        {
            crackList.Add(sceneController.getGameObject("Cracked0" + i));
            crackList[i-1].SetActive(false);
        }
        crackList.Add(sceneController.getGameObject("WayToNextRoom"));
        crackList[4].SetActive(false);
        wall = sceneController.getGameObject("Wall");


        for (int i=0;i<6;i++)
        {
            if (i == 0)
            {
                hingeJointArr[i] = this.gameObject.GetComponent<HingeJoint2D>();
            }else
            {
                hingeJointArr[i] = sceneController.getGameObject("Chain" + i).GetComponent<HingeJoint2D>();
            }

            // Anchors are converted through spriteResolver so the joints line up with the resolved
            // sprite sizes.
            hingeJointArr[i].anchor = new Vector2(spriteResolver.convertWidth(hingeJointArr[i].anchor.x), spriteResolver.convertHeight(hingeJointArr[i].anchor.y));
            hingeJointArr[i].connectedAnchor = new Vector2(spriteResolver.convertWidth(hingeJointArr[i].connectedAnchor.x), spriteResolver.convertHeight(hingeJointArr[i].connectedAnchor.y));
        }
        sceneController.setSceneDiffSprites(diffTextureArr);
    }

    void OnMouseDrag()
    {
        // The impulse scales with frame time, for example 20 * 0.016 ≈ 0.32 per frame at 60 fps.
        rig.AddForce(Vector2.right * Time.deltaTime * forceVal, ForceMode2D.Impulse);
    }

    void OnCollisionEnter2D(Collision2D coll)
    {  
        if (coll.gameObject.tag == "Wall")
        {
            GameController.controller.playSound("WallBreak");
            print("OnCollisionEnter" +coll.relativeVelocity);
            // The sound plays on every wall contact, but only hits faster horizontally than one
            // converted width unit are counted.
            if (Mathf.Abs(coll.relativeVelocity.x) > spriteResolver.convertWidth(1f))
            {
                breakVr++;
                // Two counted hits make one stage: breakVr 2 shows crackList[0], and breakVr 10
                // shows crackList[4].
                if(breakVr%2 ==0)
                {
                    showWallBreak();
                }
            }
        }
    }

    void showWallBreak()
    { 
        crackList[breakVr / 2 - 1].SetActive(true);
        if (breakVr/2 == 5)
        {
            GameController.controller.playSound("Break");
            sceneController.setLevelComplete();
            // The bell stops colliding with the revealed exit object.
            Physics2D.IgnoreCollision(crackList[breakVr / 2 - 1].GetComponent<BoxCollider2D>(),this.GetComponent<BoxCollider2D>());
            wall.SetActive(false);
            // The four cracks are hidden, so only the exit object stays visible.
            for (int i = 0; i < 4; i++)
            {
                crackList[i].SetActive(false);
            }
        }
    }
}
