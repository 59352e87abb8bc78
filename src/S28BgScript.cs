/*
 * Drives the mirror reveal. While MirrorInv is selected, the mirror follows the pointer, and each
 * hidden stone whose hit rectangle overlaps the mirror's is shown. Clicking a shown stone moves it
 * into the inventory. Collecting all three ends the mechanic and removes the mirror item.
 * getmirrorSet lets the small area scripts refuse to open popups while the mirror is out.
 */
using UnityEngine;

public class S28BgScript : MonoBehaviour {

	private SceneController sceneController;	
	private GameObject mirror1;
	private GameObject mirrorInv;
	private InventoryScript invScript;
	private SpriteResolver spriteResolver;
	private GameObject[] stoneArr=new GameObject[3];
	private GameObject[] stoneInvArr=new GameObject[3];
	private Rect[] rectArr= new Rect[3];
	private bool dragSet=true;
	private bool stoneComplete;
	private int stoneVr;

	void Start () {
		sceneController = Camera.main.GetComponent<SceneController>();		
		spriteResolver= sceneController.getSpriteResolver();
		invScript= sceneController.getInventoryScript();
		mirror1= sceneController.getGameObject("Mirror1");
		mirrorInv= sceneController.getGameObject("MirrorInv");
		mirror1.SetActive(false);
		for (int i=0; i < stoneArr.Length; i++) {
			stoneArr[i]= sceneController.getGameObject("StoneZoomed"+(i+1));
			stoneArr[i].SetActive(false);
			// Each rectangle starts 0.2 converted widths left of the stone and 0.17 converted
			// heights above it, and spans 0.5 by 0.4 of those units.
			rectArr[i]= new Rect(stoneArr[i].transform.position.x-spriteResolver.convertWidth(0.2f), stoneArr[i].transform.position.y+spriteResolver.convertHeight(0.17f), 
				spriteResolver.convertWidth(0.5f), spriteResolver.convertHeight(0.4f));
			stoneInvArr[i]= sceneController.getGameObject("StoneInv"+(i+1));
			invScript.addInvObject(stoneInvArr[i]);		
		}
	}
	
	void Update () {
		if(!sceneController.isPopupSet() && !stoneComplete){
			if (Input.GetMouseButtonDown(0)) {
				GameObject obj= getTouchObject(Input.mousePosition);
				print("obj: "+obj+" : "+System.Array.IndexOf(stoneArr,obj));
				int stoneIndex= System.Array.IndexOf(stoneArr,obj);
				// Collected slots are set to null, so IndexOf on a null hit would match them; the
				// obj!=null check prevents that. Nulling a slot also keeps a stone from being
				// collected twice.
				if(obj!=null && stoneIndex>-1){
					dragSet=false;
					invScript.AddToInventory(stoneInvArr[stoneIndex], obj);
					stoneArr[stoneIndex]=null;
					dragSet=true;
					stoneVr++;
					// After the third stone, stoneComplete stops all further handling in Update.
					if(stoneVr==3){
						stoneComplete=true;
						mirror1.SetActive(false);
						invScript.RemoveFromInventory(mirrorInv);
					}
				}
			}
			if(dragSet){
				if(invScript.GetSelectedInv()!=null && invScript.GetSelectedInv().name== "MirrorInv" ){
					if(!mirror1.activeSelf){
						mirror1.SetActive(true);
					}

					Vector2 touchPos=Camera.main.ScreenToWorldPoint(Input.mousePosition);
					// The mirror sits 0.4 converted widths left of the pointer and 0.4 converted
					// heights above it.
					mirror1.transform.position=new Vector2(touchPos.x-spriteResolver.convertWidth(0.4f), touchPos.y+spriteResolver.convertHeight(0.4f));
					checkStones();
				}else{
					if(mirror1.activeSelf){
						mirror1.SetActive(false);
						// Stones shown under the mirror hide with it, so none can be collected without it.
						for (int i=0; i < stoneArr.Length; i++) {
							if(stoneArr[i]!=null)
								stoneArr[i].SetActive(false);
						}
					}
				}
			}
		}
	}

	public bool getmirrorSet(){
		return mirror1.activeSelf;
	}

	void checkStones(){
		Rect mirrorRect= new Rect(mirror1.transform.position.x-spriteResolver.convertWidth(0.1f), mirror1.transform.position.y+spriteResolver.convertHeight(0.2f), 
			spriteResolver.convertWidth(0.2f), spriteResolver.convertHeight(0.3f));
		// Every remaining stone is hidden and then shown again only if it overlaps the mirror, so
		// a stone vanishes as soon as the mirror moves off it.
		for (int i=0; i < rectArr.Length; i++) {
			if(stoneArr[i]!=null){
				stoneArr[i].SetActive(false);
			
			if(rectArr[i].Overlaps(mirrorRect)){
				stoneArr[i].SetActive(true);

			}
			}
		}
	}

	GameObject getTouchObject(Vector2 pos) {
		Vector3 wp = Camera.main.ScreenToWorldPoint(pos);
		Vector2 touchPos = new Vector2(wp.x, wp.y);
		RaycastHit2D hitInformation = Physics2D.Raycast(touchPos, Vector2.zero);
		if (hitInformation) {
			return hitInformation.transform.gameObject;
		}else
			return null;
	}
}
