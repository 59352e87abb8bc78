/*
 * Runs a pot puzzle. The player places four head items from the inventory onto four pots, then
 * reorders the revealed heads by swapping pairs. When every column holds the expected head, the
 * key, the opened box and the closed pot appear. Update raycasts each click and sends it either to
 * placement (a pot hit with a head item selected) or to selection and swap (a placed head hit).
 * Both paths go through swapObjcts, which keeps headArr and headGlowArr ordered by column, so slot
 * i always matches x position headxArr[i].
 */
using UnityEngine;

public class PotZoomScript : MonoBehaviour
{
    private SceneController sceneController;
    private SpriteResolver spriteResolver;
    private GameObject potClosed2;
    private GameObject boxOpened;
    private GameObject s21KeyInScene;
    private GameObject head4Inv;
    private InventoryScript invScript;

    private bool potComplete;
    private bool headSet;
    /// <summary>
    /// A pot's index is also the column its head lands in, through headxArr.
    /// </summary>
    private GameObject[] potArr = new GameObject[4];
    private GameObject[] headArr = new GameObject[4];
    private GameObject[] headGlowArr = new GameObject[4];
    /// <summary>
    /// Matched by position with headnmArr, so inventory item k reveals head k; for example,
    /// Head3rd1Inv reveals Head3Zoomed.
    /// </summary>
    private string[] headInvNamArr = new string[] {"Head1st1Inv", "Head2nd1Inv", "Head3rd1Inv", "Head4rth1Inv" };
    /// <summary>
    /// Target name for each column; checkGameComplete requires headArr[i] to carry validArr[i].
    /// </summary>
    private string[] validArr = new string[] { "Head1Zoomed", "Head2Zoomed", "Head3Zoomed", "Head4Zoomed" };
    private string[] headnmArr = new string[] { "Head1Zoomed", "Head2Zoomed", "Head3Zoomed", "Head4Zoomed" };
    /// <summary>
    /// Column x positions; heads and glows are only ever moved to one of these.
    /// </summary>
    private float[] headxArr = new float[4];
    private int headVr;
    /// <summary>
    /// First head clicked for a swap, with its glow lit; null while no swap is pending.
    /// </summary>
    private GameObject headSelected;
    private GameObject s21PotBg;

    void Start()
    {
        sceneController = Camera.main.GetComponent<SceneController>();
        spriteResolver = sceneController.getSpriteResolver();
        invScript = sceneController.getInventoryScript();
        potClosed2 = sceneController.getGameObject("PotClosed2");
        boxOpened = sceneController.getGameObject("BoxOpened");
        s21KeyInScene = sceneController.getGameObject("S21KeyInScene");
        s21PotBg = sceneController.getGameObject("S21PotBg");
        potClosed2.SetActive(false);
        boxOpened.SetActive(false);
        for (int i = 0; i < potArr.Length; i++)
        {
            potArr[i] = sceneController.getGameObject("pot" + (i + 1));
            headArr[i] = sceneController.getGameObject("Head" + (i + 1) + "Zoomed");
            headGlowArr[i] = sceneController.getGameObject("S21head" + (i + 1) + "Glow");
            // Recorded once before the heads are hidden, so the columns stay fixed however the
            // heads are later reordered.
            headxArr[i] = headArr[i].transform.position.x;
            headArr[i].SetActive(false);
            headGlowArr[i].SetActive(false);
        }
    }
    void Update()
    {
        // showKey sets headSet and nothing clears it, so all clicks are ignored once the key is
        // shown.
        if (!headSet && Input.GetMouseButtonDown(0))
        {
            GameObject go = getTouchObject((Vector2)Input.mousePosition);
            print("obj: " + go + " : " + System.Array.IndexOf(potArr, go));
            if (go != null)
            {
                int potIndx = System.Array.IndexOf(potArr, go);
                if (potIndx > -1)
                {
                    // Placement needs a selected inventory item whose name is one of the four head
                    // items; any other selection leaves the pot as it is.
                    if (invScript.GetSelectedInv() != null)
                    {
                        int invIndx = System.Array.IndexOf(headInvNamArr, invScript.GetSelectedInv().name);
                        if (invIndx > -1)
                        {
                            invScript.RemoveFromInventory(invScript.GetSelectedInv());
                            // A hidden pot is no longer hit by the raycast, so each pot takes at
                            // most one head.
                            go.SetActive(false);
                            showHead(headnmArr[invIndx], potIndx);
                            // headVr counts placed heads; the order is judged only once the fourth
                            // is placed, then after each swap.
                            headVr++;
                            GameController.controller.playSound("ButtonClick");
                            if (headVr == 4)
                            {
                                potComplete = true;
                                checkGameComplete();
                            }
                        }
                    }
                }
                else
                {
                    // Hidden heads are not hit either, so only heads already placed can be
                    // selected or swapped.
                    int openHeadIndx = System.Array.IndexOf(headArr, go);
                    if (openHeadIndx > -1)
                    {
                        if (headSelected == null)
                        {
                            headSelected = go;
                            headGlowArr[openHeadIndx].SetActive(true);
                            GameController.controller.playSound("PieceChange");
                        }
                        else
                        {
                            // Clicking the selected head again swaps it with itself, which only
                            // clears the selection and its glow.
                            swapImages(go, headSelected);
                        }
                    }
                }
            }
        }
    }
    /// <summary>
    /// Example: placing Head3 on pot 0 finds Head3Zoomed in slot 2 and moves it to headxArr[0].
    /// swapObjcts then exchanges slots 0 and 2, so Head1 takes column 2 and stays hidden if not yet
    /// placed.
    /// </summary>
    void showHead(string nm, int indx)
    {
        for (int i = 0; i < headArr.Length; i++)
        {
            if (headArr[i].name == nm)
            {
                headArr[i].transform.position = new Vector2(headxArr[indx], headArr[indx].transform.position.y);
                headArr[i].SetActive(true);
                swapObjcts(headArr[indx], headArr[i]);
            }
        }
    }
    void swapImages(GameObject obj1, GameObject obj2)
    {
        GameController.controller.playSound("ButtonClick");
        // indx1 is the clicked head's old slot. The selected head's lit glow ends up in that slot
        // after the swap, so that glow is the one turned off.
        int indx = swapObjcts(obj1, obj2);
        headSelected = null;
        headGlowArr[indx].SetActive(false);
        checkGameComplete();
    }
    /// <summary>
    /// Exchanges two heads between their columns and array slots and returns obj1's slot from
    /// before the swap. Both objects must already be in headArr.
    /// </summary>
    int swapObjcts(GameObject obj1, GameObject obj2)
    {
        int indx1 = System.Array.IndexOf(headArr, obj1);
        int indx2 = System.Array.IndexOf(headArr, obj2);
        obj1.transform.position = new Vector2(headxArr[indx2], obj1.transform.position.y);
        obj2.transform.position = new Vector2(headxArr[indx1], obj2.transform.position.y);
        headArr[indx1] = obj2;
        headArr[indx2] = obj1;
        // Glow indx1 moves to column indx2 with obj1 and then into slot indx2, so each glow
        // follows its head and slot i still lies at column i.
        headGlowArr[indx1].transform.position = obj1.transform.position;
        headGlowArr[indx2].transform.position = obj2.transform.position;
        GameObject temp = headGlowArr[indx1];
        headGlowArr[indx1] = headGlowArr[indx2];
        headGlowArr[indx2] = temp;
        return indx1;
    }
    /// <summary>
    /// Starts from potComplete, so the result is false until all four heads are placed. After that,
    /// slot i must hold validArr[i]; for example, columns Head2, Head1, Head3, Head4 fail at slot
    /// 0.
    /// </summary>
    void checkGameComplete()
    {
        bool compl = potComplete;
        for (int i = 0; i < headArr.Length; i++)
        {
            if (headArr[i].name != validArr[i])
            {
                compl = false;
            }
        }
        if (compl)
        {
            showKey();
        }
    }
    void showKey() 
    {
        headSet = true;
        potClosed2.SetActive(true);
        boxOpened.SetActive(true);
        s21KeyInScene.SetActive(true);
        // Fades the background to transparent over two seconds; iTween then calls showKeyComplete
        // on this object, which deactivates the background.
        iTween.FadeTo(s21PotBg, iTween.Hash("alpha", 0.0f, "time", 2.0f, "oncomplete", "showKeyComplete", "oncompletetarget", this.gameObject));
        GameController.controller.playSound("StoneHighlight");
    }
    public void showKeyComplete()
    {
        s21PotBg.SetActive(false);
    }
    GameObject getTouchObject(Vector2 pos)
    {
        Vector3 wp = Camera.main.ScreenToWorldPoint(pos);
        Vector2 touchPos = new Vector2(wp.x, wp.y);
        // A raycast with zero direction returns the collider under the point, and null is returned
        // when nothing is there.
        RaycastHit2D hitInformation = Physics2D.Raycast(touchPos, Vector2.zero);
        if (hitInformation)
        {
            return hitInformation.transform.gameObject;
        }
        return null;
    }
}
