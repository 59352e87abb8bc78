/*
 * Passes a video id to the YoutubeVideo component on this object, which is fetched in Start.
 */
using UnityEngine;

public class GetVideo : MonoBehaviour
{
	private YoutubeVideo youtube;
	
	private void Start ()
	{
		youtube= gameObject.GetComponent<YoutubeVideo>();
	}
	
	public void LoadVideo(string videoId)
	{
		youtube.showVideo(videoId);
	}
}
