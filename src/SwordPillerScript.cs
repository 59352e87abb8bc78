/*
 * Runs the sword puzzle. moveAllSwords raises the seven swords and enables their colliders so
 * SwordScript can drag them. After each drag, checkSword reads every sword's height, lists the
 * sword numbers from lowest to highest, and compares that list with swordVldArr. A match disables
 * the swords, raises this pillar and reveals the key.
 */
using UnityEngine;

/// <summary>
/// Script to Handle S- 22 Sword Puzzle
/// Only for Scene -22
/// </summary>
public class SwordPillerScript : MonoBehaviour
{

    private SceneController sceneController;
    private SpriteResolver spriteResolver;
    private GameObject[] swordArr = new GameObject[7];
    private BoxCollider2D[] swordColArr = new BoxCollider2D[7];
	private GameObject s22Key;
    private float[] swordyArr = new float[7];
    private int[] swordValArr = new int[7];
    /// <summary>
    /// Required order by height: sword 1 lowest, then 6, 3, 2, 5 and 4, with sword 7 highest.
    /// </summary>
    private int[] swordVldArr = new int[]{1, 6, 3, 2, 5, 4, 7};

    // Use this for initialization
    void Start()
    {
        sceneController = Camera.main.GetComponent<SceneController>();
        spriteResolver = sceneController.getSpriteResolver();
        s22Key = sceneController.getGameObject("S22Key");

        for (int i = 0; i < swordArr.Length; i++)
        {
            swordArr[i] = sceneController.getGameObject("S22Sword" + (i + 1));
            swordColArr[i] = swordArr[i].GetComponent<BoxCollider2D>();
            swordColArr[i].enabled = false;
        }
    }

    public void moveAllSwords()
    {
        for (int i = 0; i < swordArr.Length; i++)
        {
            swordArr[i] = sceneController.getGameObject("S22Sword" + (i + 1));
            swordColArr[i].enabled = true;
            // swordyArr is overwritten with live heights before any check, so the value stored
            // here is not read.
            swordyArr[i] = swordArr[i].transform.position.y + spriteResolver.convertHeight(0.7f);
            // Each sword rises by 0.7 converted units at tween speed 1, with an ease-out.
            iTween.MoveTo(swordArr[i], iTween.Hash("y", swordArr[i].transform.position.y + spriteResolver.convertHeight(0.7f), "easeType", "easeOutCubic","speed", 1f));
        }
        GameController.controller.playSound ("RopePull");
    }

    public void checkSword(GameObject obj, float yVal, string dragDirection)
    {
        // The arguments are not used; every call re-checks the whole arrangement.
        int indx = System.Array.IndexOf(swordArr, obj);
        checkSwordComplete();
    }

    private void checkSwordComplete()
    {
        bool res = true;
        for (int i = 0; i < swordArr.Length; i++)
        {
            swordyArr[i] = swordArr[i].transform.position.y;
        }
        // Sorting heights ascending gives the order from the lowest sword upwards.
        System.Array.Sort(swordyArr);

        swordValArr = new int[7];
        for (int i = 0; i < swordyArr.Length; i++)
        {
            for (int j = 0; j < swordArr.Length; j++)
            {
                // Heights are matched exactly because they were copied from the same positions.
                // The IndexOf test keeps a sword from being listed twice if two swords share a
                // height; the list starts as zeros, which are never sword numbers.
                if (swordyArr[i] == swordArr[j].transform.position.y && System.Array.IndexOf(swordValArr, j + 1) == -1)
                {
                    swordValArr[i] = j + 1;
                    print("Sort: " + swordValArr[i] + " : " + swordyArr[i]);
                    break;
                }
            }
        }
        for (int i=0; i<swordValArr.Length; i++)
        {
            if(swordValArr[i] != swordVldArr[i])
            {
                res = false;
                break;
            }
        }
        if (res)
        {
            showKey();
        }
    }

    private void showKey()
    {
        for (int i = 0; i < swordArr.Length; i++)
        {
            swordColArr[i].enabled = false;
        }

        // The pillar moves up 1.5 converted units while the key appears.
        iTween.MoveTo(this.gameObject, iTween.Hash("y", this.gameObject.transform.position.y + spriteResolver.convertHeight(1.5f), "easeType", "easeOutCubic", "speed", 1f));
        s22Key.SetActive(true);
        GameController.controller.playSound("SculptureGemFound");
    }
}
