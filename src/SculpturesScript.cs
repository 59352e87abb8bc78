using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Holds 21 pieces, three frames of seven part kinds. Slot i has kind i % 7 and frame i / 7 + 1.
/// sculptureGlowArr is kept parallel to sculpturePartsArr, so slot i's glow always belongs to the
/// piece in slot i.
/// </summary>
public class SculpturesScript : MonoBehaviour
{
    private SceneController sceneController;

    private InventoryScript invScript;

    private GameObject frameSelected;

    private int hidePrtsVr;

    private List<GameObject> sculpturePartsArr = new List<GameObject>();

    private List<GameObject> sculptureGlowArr = new List<GameObject>();

    /// <summary>
    /// The order sets each part's slot within a frame. Slot 0, Head, is the reference that
    /// checkGameComplete compares the other parts against.
    /// </summary>
    private string[] sculptureNameArr =
    {
        "Head",
        "Body",
        "Cloth",
        "Lefthand",
        "Righthand",
        "Leftleg",
        "Rightleg"
    };

    private GameObject s19SwordZoomed;

    private GameObject s19Sword1Inv;

    private bool swordComplete;

    private Vector2[] paperPuzzleSize = new Vector2[21];

    private void Start()
    {
        sceneController = Camera.main.GetComponent<SceneController>();
        invScript = sceneController.getInventoryScript();
        for (int i = 0; i < 21; i++)
        {
            // For example, i = 9 gives "Cloth" + 2, which is "Cloth2".
            sculpturePartsArr.Add(sceneController.getGameObject(sculptureNameArr[i % 7] + (i / 7 + 1)));
            paperPuzzleSize[i] = sculpturePartsArr[i].GetComponent<SpriteRenderer>().bounds.size;
            print("sculptureNameArr" + sculptureNameArr[i % 7] + (i / 7 + 1) + "Glow : " + i);
            // The glow objects for slots 16 and 18 are looked up under the "GLow" spelling. All
            // the others use "Glow".
            if (i == 16)
            {
                sculptureGlowArr.Add(sceneController.getGameObject("Cloth3GLow"));
            }
            else if (i == 18)
            {
                sculptureGlowArr.Add(sceneController.getGameObject("Righthand3GLow"));
            }
            else
            {
                sculptureGlowArr.Add(sceneController.getGameObject(sculptureNameArr[i % 7] + (i / 7 + 1) + "Glow"));
            }

            // A glow shows only while its piece is the selected one.
            sculptureGlowArr[i].SetActive(false);
        }

        // This must run after both lists are filled, because the shuffle permutes the glow list as
        // well.
        shuffleArray(sculpturePartsArr);
        s19SwordZoomed = sceneController.getGameObject("S19SwordZoomed");
        s19Sword1Inv = sceneController.getGameObject("S19Sword1Inv");
        s19SwordZoomed.SetActive(false);
    }

    /// <summary>
    /// The first tap selects a piece and lights its glow. A tap on a different piece tries a swap,
    /// and tapping the selected piece again does nothing. obj must be one of the 21 pieces, or
    /// IndexOf returns -1.
    /// </summary>
    public void setFrame(GameObject obj)
    {
        if (!swordComplete)
        {
            if (frameSelected == null)
            {
                frameSelected = obj;
                sculptureGlowArr[sculpturePartsArr.IndexOf(obj)].SetActive(true);
                GameController.controller.playSound("BoxMoveInsideBox");
            }
            else if (frameSelected != obj)
            {
                swapImages(obj, frameSelected);
            }
        }
    }

    private void swapImages(GameObject obj1, GameObject obj2)
    {
        GameController.controller.playSound("ButtonClick");
        // Names end in a one-digit frame number, so "Body2" becomes "Body". Only pieces of the
        // same kind swap. Any other pair just clears the selection.
        string name = obj1.name.Remove(obj1.name.Length - 1);
        string name2 = obj2.name.Remove(obj2.name.Length - 1);
        print("name1: " + name + " name2: " + name2);
        if (name == name2)
        {
            print(" Equal ");
            Vector2 position = obj1.transform.position;
            obj1.transform.position = obj2.transform.position;
            obj2.transform.position = position;
            // The list entries and glows swap along with the positions, so slots keep their kind
            // and each glow stays on its piece.
            int idx = sculpturePartsArr.IndexOf(obj2);
            int idx2 = sculpturePartsArr.IndexOf(obj1);
            sculpturePartsArr[idx2] = obj2;
            sculpturePartsArr[idx] = obj1;
            GameObject value = sculptureGlowArr[idx2];
            sculptureGlowArr[idx2] = sculptureGlowArr[idx];
            sculptureGlowArr[idx] = value;
            sculptureGlowArr[idx2].transform.position = obj2.transform.position;
            sculptureGlowArr[idx].transform.position = obj1.transform.position;
            checkGameComplete();
        }

        // The glow moved with the selected piece, so IndexOf still finds that piece's glow.
        sculptureGlowArr[sculpturePartsArr.IndexOf(frameSelected)].SetActive(false);
        frameSelected = null;
    }

    /// <summary>
    /// Walks the slots in order. Each Head sets the frame digit for its group of seven, and the
    /// rest of the group must carry the same digit. Body, Rightleg and Cloth may come from any
    /// frame. Leftleg must match only when the Head is from frame 1.
    /// </summary>
    private void checkGameComplete()
    {
        bool number = true;
        int num = 0;
        string frnum = string.Empty;
        foreach (GameObject sculpturePart in sculpturePartsArr)
        {
            // Since swaps never change a slot's kind, every seventh slot is always a Head.
            if (num % 7 != 0)
            {
                string name = sculpturePart.name;
                string text = name.Remove(name.Length - 1);
                if (!(text == "Body" || text == "Rightleg" || text == "Cloth") && (!(text == "Leftleg") || !(frnum != "1")) && !(frnum == name.Substring(name.Length - 1)))
                {
                    print("frmStng: " + frnum + " : " + name);
                    number = false;
                    break;
                }

                num++;
            }
            else
            {
                frnum = sculpturePart.name.Substring(sculpturePart.name.Length - 1);
                print(frnum);
                num = 1;
            }
        }

        print(number);
        if (number)
        {
            showSword();
        }
    }

    private void showSword()
    {
        // This blocks any further setFrame input once the sword is made.
        swordComplete = true;
        s19SwordZoomed.SetActive(true);
        invScript.AddToInventory(s19Sword1Inv, s19SwordZoomed);
    }

    /// <summary>
    /// For each kind i, this shuffles its three pieces across frames at slots i, i + 7 and i + 14.
    /// For example, i = 3, num = 2 and num2 = 0 swap slots 3 and 17. Random.Range excludes its int
    /// max, so num2 falls in 0..num.
    /// </summary>
    private void shuffleArray(List<GameObject> ar)
    {
        for (int i = 0; i < 7; i++)
        {
            for (int num = 2; num > 0; num--)
            {
                int num2 = Random.Range(0, num + 1);
                int index = num2 + num2 * 6 + i;
                int index2 = num + num * 6 + i;
                Vector2 position = ar[index].transform.position;
                Vector2 position2 = ar[index2].transform.position;
                ar[index].transform.position = position2;
                ar[index2].transform.position = position;
                GameObject value = ar[index];
                ar[index] = ar[index2];
                ar[index2] = value;
                GameObject value2 = sculptureGlowArr[index];
                sculptureGlowArr[index] = sculptureGlowArr[index2];
                sculptureGlowArr[index2] = value2;
                sculptureGlowArr[index].transform.position = ar[index].transform.position;
                sculptureGlowArr[index2].transform.position = ar[index2].transform.position;
            }
        }
    }

    private GameObject getTouchObject(Vector2 pos)
    {
        Vector3 vector = Camera.main.ScreenToWorldPoint(pos);
        Vector2 point = new Vector2(vector.x, vector.y);
        // A zero direction returns the collider under the point.
        RaycastHit2D raycastHit2D = Physics2D.Raycast(point, Vector2.zero);
        if (raycastHit2D)
        {
            return raycastHit2D.transform.gameObject;
        }

        return null;
    }
}
