/*
 * Downloads an mp4 named after the loaded scene and saves it to persistent storage. It then plays
 * the file full screen and shows a background and a loading indicator through GameController while
 * it works. showVideo and reloadVideo start the download coroutine and keep a handle to it, so a
 * reload can stop the one already running. Instance is set in Start for access from other code.
 */
using UnityEngine;
using System.Collections;
using System.IO;

public class YoutubeVideo : MonoBehaviour {

	public static YoutubeVideo Instance;
	public bool drawBackground;
	public Texture2D backgroundImage;
	public GameObject youtubeManager;
	
	private string filepath;
	
	public string serverGetVideoFile = "http://gamehost.example/YoutubeVideo/getvideo.php";

	private WWW www;
	
	private string vId;
	
	private Coroutine loadVideo;
	
	private void Start () 
	{
		Instance=this;
	}
	
	/// <summary>
	/// The downloaded file comes from the loaded scene's name, not from the id passed in.
	/// </summary>
	IEnumerator LoadVideo(string vId)
	{
		string url = serverGetVideoFile + "?videoid=" + vId + "&type=Download";
		
		using (www=new WWW("http://gamehost.example/AssetBundles/MysteryEscape/wt/"+Application.loadedLevelName+".mp4"))
		{
		while(!www.isDone)
		{
			// The loader is shown again on every pass while the request is running.
			GameController.controller.showVideoLoader();
			
			yield return www;
		}
		
		string result = www.text;
	    
		Debug.Log(result);
	    
		// Every download goes to the same file path, so it replaces the previous video.
		filepath = Application.persistentDataPath+"/Scene1.mp4";
		
		// The file is written and played only when there was no error, but the cleanup below runs
		// either way.
		if (www.error == null)
		{
		File.WriteAllBytes(filepath, www.bytes);
		
		print(Application.persistentDataPath);
		
		Handheld.PlayFullScreenMovie("file://" + filepath);
		}
		
		}
		
		print("Done: "+www);
		
		// Once the download finishes, the Instance object is deactivated and the loader hidden.
		Instance.gameObject.SetActive(false);
		
		GameController.controller.hideVideoLoader();
	}
	
	void OnGUI()
	{
		// Depth 1 draws this background behind GUI drawn at lower depths.
		GUI.depth = 1;
		if(drawBackground)
		{
			GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), backgroundImage);
		}
	}
	
	public float getProgress()
	{
		return www.progress;
	}
	
	public void showVideo(string vId)
	{
		this.vId = vId;
		
		loadVideo = StartCoroutine(LoadVideo(vId));
	}
	
	/// <summary>
	/// Stops any running download, then starts again with the last stored id.
	/// </summary>
	public void reloadVideo()
	{
		if (loadVideo != null)
		{
			StopCoroutine(loadVideo);
		}
		
		loadVideo = StartCoroutine(LoadVideo(vId));
	}
}
