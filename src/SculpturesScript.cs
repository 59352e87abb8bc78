/*
 * Runs a swap puzzle of 21 sculpture pieces: seven kinds times three figures, each named by kind
 * plus figure number. Start loads the pieces and their glow highlights in matching order, hides
 * the glows, and shuffles each kind's three pieces among the figures. Taps reach setFrame: the
 * first selects a piece and lights its glow, and the second swaps the two pieces if they are the
 * same kind. After each swap the layout is checked, and a pass reveals the sword and adds it to
 * the inventory. The part list and the glow list stay index-aligned, so any reorder of one must
 * reorder the other.
 */
using System.Collections.Generic;
using UnityEngine;

public class SculpturesScript : MonoBehaviour
{
    private SceneController sceneController;

    private InventoryScript invScript;

    private GameObject frameSelected;

    private int hidePrtsVr;

    /// <summary>
    /// Index i holds the piece for kind i % 7 in figure slot i / 7; for example, index 9 starts as
    /// "Cloth2".
    /// </summary>
    private List<GameObject> sculpturePartsArr = new List<GameObject>();

    /// <summary>
    /// The glow at each index highlights the piece at the same index in sculpturePartsArr.
    /// </summary>
    private List<GameObject> sculptureGlowArr = new List<GameObject>();

    /// <summary>
    /// This order fixes each kind's slot within a group of seven, and checkGameComplete reads slot
    /// 0 (Head) as the group's figure number.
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

    /// <summary>
    /// Filled in Start with the rendered bounds size of each piece, in its pre-shuffle order.
    /// </summary>
    private Vector2[] paperPuzzleSize = new Vector2[21];

    private void Start()
    {
        sceneController = Camera.main.GetComponent<SceneController>();
        invScript = sceneController.getInventoryScript();
        for (int i = 0; i < 21; i++)
        {
            // i / 7 + 1 gives figure number 1 to 3; for example, i = 16 gives 16 % 7 = 2 ("Cloth")
            // and 16 / 7 + 1 = 3, so "Cloth3".
            sculpturePartsArr.Add(sceneController.getGameObject(sculptureNameArr[i % 7] + (i / 7 + 1)));
            paperPuzzleSize[i] = sculpturePartsArr[i].GetComponent<SpriteRenderer>().bounds.size;
            print("sculptureNameArr" + sculptureNameArr[i % 7] + (i / 7 + 1) + "Glow : " + i);
            // Indices 16 and 18 (Cloth3 and Righthand3) look up glow objects spelled with "GLow"
            // rather than "Glow".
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

            // Glows start hidden, and only the selected piece's glow is turned on.
            sculptureGlowArr[i].SetActive(false);
        }

        // The shuffle runs after both lists are full, because it reorders them together.
        shuffleArray(sculpturePartsArr);
        s19SwordZoomed = sceneController.getGameObject("S19SwordZoomed");
        s19Sword1Inv = sceneController.getGameObject("S19Sword1Inv");
        s19SwordZoomed.SetActive(false);
    }

    /// <summary>
    /// Once the sword is complete, taps are ignored. Tapping the selected piece again does nothing
    /// and keeps it selected. obj must be one of the 21 pieces; otherwise IndexOf returns -1 and
    /// the glow indexing throws.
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
        // The kind is the name without its last character, the figure digit, so "Lefthand2" gives
        // "Lefthand". Pieces of different kinds are not moved, but the selection is still cleared
        // below.
        string kind1 = obj1.name.Remove(obj1.name.Length - 1);
        string kind2 = obj2.name.Remove(obj2.name.Length - 1);
        print("name1: " + kind1 + " name2: " + kind2);
        if (kind1 == kind2)
        {
            print(" Equal ");
            // Positions, list entries and glows are swapped together, and each glow is then moved
            // onto its piece, so index alignment and screen placement stay in step.
            Vector2 position = obj1.transform.position;
            obj1.transform.position = obj2.transform.position;
            obj2.transform.position = position;
            int idx = sculpturePartsArr.IndexOf(obj2);
            int idx2 = sculpturePartsArr.IndexOf(obj1);
            sculpturePartsArr[idx2] = obj2;
            sculpturePartsArr[idx] = obj1;
            GameObject glow = sculptureGlowArr[idx2];
            sculptureGlowArr[idx2] = sculptureGlowArr[idx];
            sculptureGlowArr[idx] = glow;
            sculptureGlowArr[idx2].transform.position = obj2.transform.position;
            sculptureGlowArr[idx].transform.position = obj1.transform.position;
            checkGameComplete();
        }

        // frameSelected is looked up after the swap, so this finds its new index and hides the
        // glow that moved with it.
        sculptureGlowArr[sculpturePartsArr.IndexOf(frameSelected)].SetActive(false);
        frameSelected = null;
    }

    private void checkGameComplete()
    {
        // Walks the list in groups of seven. Each group's Head digit sets frnum, and a later piece
        // fails when its digit differs from frnum. Body, Rightleg and Cloth pieces never fail, and
        // Leftleg fails only in a group headed by figure 1. For example, with "Head2", "Lefthand3"
        // fails but "Leftleg3" passes. The first failure stops the loop.
        bool allMatch = true;
        int posInGroup = 0;
        string frnum = string.Empty;
        foreach (GameObject sculpturePart in sculpturePartsArr)
        {
            if (posInGroup % 7 != 0)
            {
                string name = sculpturePart.name;
                string kind = name.Remove(name.Length - 1);
                if (!(kind == "Body" || kind == "Rightleg" || kind == "Cloth") && (kind != "Leftleg" || frnum == "1") && frnum != name.Substring(name.Length - 1))
                {
                    print("frmStng: " + frnum + " : " + name);
                    allMatch = false;
                    break;
                }

                posInGroup++;
            }
            else
            {
                frnum = sculpturePart.name.Substring(sculpturePart.name.Length - 1);
                print(frnum);
                posInGroup = 1;
            }
        }

        print(allMatch);
        if (allMatch)
        {
            showSword();
        }
    }

    private void showSword()
    {
        // This is set first, so setFrame ignores any later taps.
        swordComplete = true;
        s19SwordZoomed.SetActive(true);
        invScript.AddToInventory(s19Sword1Inv, s19SwordZoomed);
    }

    /// <summary>
    /// For each kind i, this shuffles its three pieces across frames at slots i, i + 7 and i + 14.
    /// For example, i = 3, frameIdx = 2 and otherFrameIdx = 0 swap slots 3 and 17. Random.Range
    /// excludes its int max, so otherFrameIdx falls in 0..frameIdx.
    /// </summary>
    private void shuffleArray(List<GameObject> ar)
    {
        for (int i = 0; i < 7; i++)
        {
            for (int frameIdx = 2; frameIdx > 0; frameIdx--)
            {
                int otherFrameIdx = Random.Range(0, frameIdx + 1);
                // This equals otherFrameIdx * 7 + i, the same kind in another figure's group. When
                // otherFrameIdx equals frameIdx, the slot swaps with itself and nothing moves.
                int otherSlot = otherFrameIdx + otherFrameIdx * 6 + i;
                int slot = frameIdx + frameIdx * 6 + i;
                // World positions are swapped along with the list entries, so each slot index
                // keeps its place on screen.
                Vector2 otherPos = ar[otherSlot].transform.position;
                Vector2 slotPos = ar[slot].transform.position;
                ar[otherSlot].transform.position = slotPos;
                ar[slot].transform.position = otherPos;
                GameObject part = ar[otherSlot];
                ar[otherSlot] = ar[slot];
                ar[slot] = part;
                GameObject glow = sculptureGlowArr[otherSlot];
                sculptureGlowArr[otherSlot] = sculptureGlowArr[slot];
                sculptureGlowArr[slot] = glow;
                sculptureGlowArr[otherSlot].transform.position = ar[otherSlot].transform.position;
                sculptureGlowArr[slot].transform.position = ar[slot].transform.position;
            }
        }
    }

    /// <summary>
    /// Casts a zero-length ray at the touch's world point and returns the hit object, or null if
    /// nothing is hit.
    /// </summary>
    private GameObject getTouchObject(Vector2 pos)
    {
        Vector3 worldPos = Camera.main.ScreenToWorldPoint(pos);
        Vector2 point = new Vector2(worldPos.x, worldPos.y);
        RaycastHit2D hit = Physics2D.Raycast(point, Vector2.zero);
        if (hit)
        {
            return hit.transform.gameObject;
        }

        return null;
    }
}
