/*
 * Holds picked-up items in a vertical strip of five slot heights, tracks which one is selected and
 * drives the pickup animation. Objects registered through addInvObject are parented here and
 * hidden. AddToInventory places one in its slot while a separate copy flies to the screen centre
 * and then to the strip, after which oninv2complete reveals the slot item and hides the copy.
 * InventoryObjArr holds the visible items in slot order, ScnInventoryObjArr holds everything
 * registered for the scene, and resetInventoryPos recompacts the slots after removals. Selecting
 * an item moves a highlight to its slot and can show or hide its hint popup.
 */
using UnityEngine;
using System.Collections.Generic;

public class InventoryScript : MonoBehaviour {

    private SceneController sceneController;
    private SpriteResolver spriteResolver;
    private List<GameObject> InventoryObjArr = new List<GameObject>();
    private List<GameObject> ScnInventoryObjArr = new List<GameObject>();
    /// <summary>
    /// Maps inventory item names to the popup each one shows when selected; only the first column
    /// is compared, against the item's object name.
    /// </summary>
    private string[,] invPopupArray = new string[,] {{"PaperHintToInv", "S23Hint"}, 
        {"S25PaperHintInv1", "S25Hint1"},
        {"S25PaperHintInv2", "S25Hint2"},
        {"PaperHintInv", "paperhint2"},
        {"ScrollInventory", "Scroll"},
        {"Scroll1Inventory", "Scroll1"},
        {"PanelInventory", "HintPannel"}};
    
    float[] InventoryposArr;
    GameObject SelectedInventoryObj;
    GameObject inventorySelect;
	// Use this for initialization
	void Awake () {
        DontDestroyOnLoad(this);
    
	}
    void Start() {
        sceneController = Camera.main.GetComponent<SceneController>();
        spriteResolver = GameController.controller.getSpriteResolver();

        inventorySelect = transform.FindChild("InventorySelect").gameObject;
        print("inventorySelect " + inventorySelect);
        inventorySelect.SetActive(false);
        InitInventory();
        gameObject.SetActive(false);
    }
    private void InitInventory() {
        InventoryposArr = new float[5];
        // Index 5-i gets i*0.62-1.87 before conversion: i=5 gives 1.23 for index 0 and i=1 gives
        // -1.25 for index 4, so slot 0 is highest and the slots step down by 0.62.
        for (int i = 5; i > 0; i--) {
            InventoryposArr[5 - i] = spriteResolver.convertHeight(i * 0.62f - 1.87f);
        }
        print("InventoryposArr: " + InventoryposArr.Length);
        print("spriteResolver ;" + spriteResolver);
    }
    public void addInvObject(GameObject invObj) {
        invObj.transform.parent = gameObject.transform;
        invObj.SetActive(false);
        ScnInventoryObjArr.Add(invObj);
    }
    public void AddToInventory(GameObject invObj, GameObject invObj1) {
        InventoryObjArr.Add(invObj);
        // IndexOf returns the first match, so for a new item this is its slot number; indexing
        // InventoryposArr succeeds only for the first five items.
        int indx = InventoryObjArr.IndexOf(invObj);
        print("InventoryposArr: " + InventoryObjArr.Count +" : "+ indx);
        Vector2 pos = new Vector2(invObj.transform.position.x, InventoryposArr[indx]);
        invObj.transform.position = pos;

        SpriteRenderer spr = (SpriteRenderer)invObj1.GetComponent("SpriteRenderer");
        spr.sortingLayerName = "InventoryLayer";
        spr.sortingOrder = 10;
        // The copy is unparented and drawn on InventoryLayer so it can fly freely before
        // oninv2complete makes the slot item visible.
        invObj1.transform.parent = null;
        showInvAnim(invObj, invObj1);
        GameController.controller.playSound("Inventory_02");
    }

    public void setSceneController(SceneController SceneCntrlr) {
        sceneController = SceneCntrlr;
    }

    public void SetSelectedInv(GameObject invobj, bool popupshow) {
        print("SetSelectedInv");
        // Selecting the already selected item toggles it off; any other item moves the highlight
        // to its slot's height.
        if (SelectedInventoryObj == invobj) {
            SelectedInventoryObj = null; 
            inventorySelect.SetActive(false);
            if (popupshow) {
                resetInventoryPopUp(invobj, false);
            }
        }
        else {
            SelectedInventoryObj = invobj;
            int indx = InventoryObjArr.IndexOf(invobj);
            Vector2 pos = new Vector2(inventorySelect.transform.position.x, InventoryposArr[indx]);
            inventorySelect.transform.position = pos;
            inventorySelect.SetActive(true);
            if (popupshow) {
                resetInventoryPopUp(invobj, true);
            }
        }
        GameController.controller.playSound("Selection");
    }
    public GameObject GetSelectedInv() {
        return SelectedInventoryObj;
    }

    public void RemoveFromInventory(GameObject invobj) {
        invobj.SetActive(false);
        invobj.transform.parent = null;
        // Deselecting first hides the highlight, which would otherwise stay over the slot being
        // vacated.
        if (SelectedInventoryObj == invobj) {
            SetSelectedInv(invobj, false);
        }
        InventoryObjArr.Remove(invobj);
        ScnInventoryObjArr.Remove(invobj);
        print("ScnInventoryObjArr" + ScnInventoryObjArr.Count +" : "+ invobj);
        Destroy(invobj);
        // The remaining items shift up to fill the gap; for example, removing slot 1 of three
        // moves the third item into slot 1.
        resetInventoryPos();
    }
    public void HideInventoryObj(GameObject invobj) {
        invobj.SetActive(false);
        // Clears the selection only when it is this item, as RemoveFromInventory does.
        if (SelectedInventoryObj == invobj) {
            SetSelectedInv(invobj, false);
        }
        // The item leaves the visible slots but stays in ScnInventoryObjArr, so resetInventory
        // still destroys it.
        InventoryObjArr.Remove(invobj);
        resetInventoryPos();
    }
    public void resetInventory() {
        SelectedInventoryObj = null;
        inventorySelect.SetActive(false);
        print("resetInventory" + ScnInventoryObjArr.Count);
        // Destroys every item registered for the scene, whether it sits in a slot or is hidden,
        // before both lists are emptied.
        foreach (GameObject obj in ScnInventoryObjArr) {
            if(InventoryObjArr.IndexOf(obj)>-1) {
                InventoryObjArr.Remove(obj);
            }
            obj.transform.parent = null;
            Destroy(obj);
            
        }
        ScnInventoryObjArr.Clear();
        InventoryObjArr.Clear();
    }

    private void resetInventoryPos() {
        for (int i = 0; i < InventoryObjArr.Count; i++) {
            Vector2 pos = new Vector2((InventoryObjArr[i]).transform.position.x, InventoryposArr[i]);
            (InventoryObjArr[i]).transform.position = pos;
        }
    }

    private void showGemAnim(GameObject obj) {
        print("showGemAnim: ");
        Vector2 pos = new Vector2(spriteResolver.convertWidth(0.7f), spriteResolver.convertHeight(0.54f));
        iTween.MoveTo(obj, iTween.Hash("x", pos.x, "y", pos.y, "easeType", "easeOutCubic", "speed", 1f));
        iTween.ScaleTo(obj, iTween.Hash("x", 1.5,"y", 1.5, "easeType", "easeOutCubic", "speed", 2f, "oncomplete", "ongem1complete", "oncompletetarget", this.gameObject,"oncompleteparams", obj));
    }
    private void showInvAnim(GameObject invObj, GameObject invObj1) {
        Vector2 pos = new Vector2(spriteResolver.convertWidth(0f), spriteResolver.convertHeight(0f));
        print("showInvAnim ;"+pos);
        iTween.MoveTo(invObj1, iTween.Hash("x", pos.x, "y", pos.y, "easeType", "easeOutCubic", "speed", 1f));
        // The callback parameters put the copy first and the slot item second, and both completion
        // handlers rely on that order.
        iTween.ScaleTo(invObj1, iTween.Hash("x", 1, "y", 1, "easeType", "easeOutCubic", "speed", 2f, "oncomplete", "oninv1complete", "oncompletetarget", this.gameObject, "oncompleteparams", new GameObject[] { invObj1, invObj }));
    }

    public void oninv1complete(GameObject[] invObj) {
        int indx = InventoryObjArr.IndexOf(invObj[1]);
        // The target is x 2.08 after conversion, at the slot item's current height, and the move
        // starts after a half-second delay.
        Vector2 pos = new Vector2(spriteResolver.convertWidth(2.08f), invObj[1].transform.position.y);
        iTween.MoveTo(invObj[0], iTween.Hash("x", pos.x, "y", pos.y, "easeType", "easeOutCubic", "speed", 2f, "delay", 0.5f, "oncomplete", "oninv2complete", "oncompletetarget", this.gameObject, "oncompleteparams", invObj));
    }
    public void oninv2complete(GameObject[] invObj) {
        invObj[1].SetActive(true);
        invObj[0].SetActive(false);
        invObj[0].transform.parent = null;    
    }

    private void resetInventoryPopUp(GameObject obj, bool reset) {
        string popup = string.Empty;
        // Length counts every cell, so halving it gives the row count; a later matching row would
        // override an earlier one.
        for (int i = 0; i < invPopupArray.Length / 2; i++) {
            if (invPopupArray[i, 0] == obj.name) {
                popup = invPopupArray[i, 1];
            }
        }
        if(reset) {
            sceneController.showPopup(popup);
        }
        else {
            sceneController.hidePopup(popup);
        }       
    }
}
