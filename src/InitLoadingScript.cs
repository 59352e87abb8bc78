/*
 * Shows a loading screen whose bar fills with progress, and offers a retry button when the network
 * check fails. Start gives each child its sprite from the "Load" set by name, places the bar and
 * border in converted units, marks initial loading complete and then deactivates the object. While
 * loadingSet is true, Update scales the bar from SpriteResolver progress before initial loading
 * completes and from GameController progress after it. checkNetConnection swaps the bar for the
 * retry button, and tapping that button restores the bar through resetInitLoading and restarts
 * either the asset bundle download or the video reload.
 */
using UnityEngine;

public class InitLoadingScript : MonoBehaviour {

    private SpriteResolver spriteResolver;
    private Sprite[] initSprites; 

    private GameObject loading;
    private GameObject connectInternet;
    private GameObject loadingBorder;
    private GameObject loadingBar;
    /// <summary>
    /// Unconverted coordinates, passed through convertWidth or convertHeight before use.
    /// </summary>
    private float loadingBordery=-0.884f;
    private float loadingBarx=-1.026f;
    private float loadingBary=-0.884f;
    private bool loadingSet;
    /// <summary>
    /// Chooses the progress source and the retry action in Update; Start sets it true and nothing
    /// in this class clears it.
    /// </summary>
    private bool initLoadingCmplt;
	// Use this for initialization
	void Awake () {
        DontDestroyOnLoad(this);
	}

    void Start() {
        spriteResolver = GameObject.Find("SpriteResolver").GetComponent<SpriteResolver>();
        spriteResolver.setCamera();
        initSprites = spriteResolver.loadSprites("Load"); 

        loading = transform.FindChild("GameLoading").gameObject;
        connectInternet = transform.FindChild("ConnectInternet").gameObject;
        loadingBorder = transform.FindChild("LoadingBorder").gameObject;
        loadingBar = transform.FindChild("LoadingBar").gameObject;
        loadingBar.transform.position = new Vector3(spriteResolver.convertWidth(loadingBarx), spriteResolver.convertHeight(loadingBary), 0);
        loadingBorder.transform.position = new Vector3(spriteResolver.convertWidth(loadingBorder.transform.position.x), spriteResolver.convertHeight(loadingBordery), 0);

        // A zero horizontal scale starts the bar empty, and Update later widens it to the progress
        // value.
        loadingBar.transform.localScale = new Vector3(0,1,1);

        // Sprites are matched by name, so a child whose name is missing from the Load set keeps
        // its existing sprite.
        for (int i=0; i<initSprites.Length; i++) {
            if(initSprites[i].name == "CaveWay") {
                gameObject.GetComponent<SpriteRenderer>().sprite = initSprites[i];
            }
            if (initSprites[i].name == "Loading") {
                loading.GetComponent<SpriteRenderer>().sprite = initSprites[i];
            }
            if (initSprites[i].name == "ConnectInternet") {
                connectInternet.GetComponent<SpriteRenderer>().sprite = initSprites[i];
            }
            if(initSprites[i].name == "LoadingBorder") {
                loadingBorder.GetComponent<SpriteRenderer>().sprite = initSprites[i];
            }
            if (initSprites[i].name == "LoadingBar") { 
                loadingBar.GetComponent<SpriteRenderer>().sprite = initSprites[i];
            }
        }
        connectInternet.SetActive(false);
        SetInitLoadingCmplt();
        gameObject.SetActive(false);
    }

	// Update is called once per frame
	void Update () {
        if (loadingSet) {
            if (!initLoadingCmplt) {
                // Progress becomes the bar's x scale directly, so a progress of 0.5 draws it at
                // half its sprite width.
                loadingBar.transform.localScale = new Vector3(spriteResolver.getProgress(), 1, 1);
            }
            else {
                loadingBar.transform.localScale = new Vector3(GameController.controller.getProgress(), 1, 1);
            }

            if (Input.GetMouseButtonDown(0)) {
                GameObject obj = getTouchObject(Input.mousePosition);
                // connectInternet is active only after checkNetConnection, so only then can a tap
                // hit it.
                if (obj == connectInternet) {
                    resetInitLoading();
                    if (!initLoadingCmplt) {
                        spriteResolver.DownloadAssetBundle(this);
                    }
                    else {
                        GameController.controller.reloadVideo();
                    }
                }
            }
        }
	}

    public void resetInitLoading() {
        loadingBar.transform.localScale = new Vector3(0, 1, 1);
        loadingBar.transform.position = new Vector3(spriteResolver.convertWidth(loadingBarx), spriteResolver.convertHeight(loadingBary), 0);
        loadingBorder.transform.position = new Vector3(loadingBorder.transform.position.x, spriteResolver.convertHeight(loadingBordery), 0);
        connectInternet.SetActive(false);
        loading.SetActive(true);
        loadingBorder.SetActive(true);
        loadingBar.SetActive(true);
    }

    public void SetLoadingSet(bool val) {
        loadingSet = val;
        // Turning the bar back on after initial loading resets it to empty, with the retry button
        // hidden.
        if (loadingSet && initLoadingCmplt) {
            resetInitLoading();
        }
    }

    public void SetInitLoadingCmplt() {
        initLoadingCmplt = true;
        loadingSet = false;
    }

    public void checkNetConnection() {
        loading.SetActive(false);
        loadingBorder.SetActive(false);
        loadingBar.SetActive(false);
        connectInternet.SetActive(true);
    }

    private GameObject getTouchObject(Vector2 pos) {
        Vector3 wp = Camera.main.ScreenToWorldPoint(pos);
        Vector2 touchPos = new Vector2(wp.x, wp.y);
        RaycastHit2D hit = Physics2D.Raycast(touchPos, Vector2.zero);
        if (hit) {
            return hit.transform.gameObject;
        }
        return null;
    }
}
