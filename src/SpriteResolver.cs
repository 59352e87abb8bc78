/*
 * Chooses one of four resolution folders, ldpi to xdpi, and sizes the main camera to match. It
 * scales layout values written for a 480 by 320 screen and loads sprites and textures from that
 * folder. Awake makes the choice once, and the object is kept across scene loads. Other scripts
 * then call convertWidth, convertHeight and the load methods. It can also download an asset bundle
 * for the chosen folder, then load HomeScene and tell the InitLoadingScript the download is
 * complete.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;
using System.Linq;

public class SpriteResolver : MonoBehaviour
{
	#region Initialize variables
	/// <summary>
	/// Static, so the size chosen at startup is shared by every instance.
	/// </summary>
	private static float assumedWidth;
	private static float assumedHeight;
	
	private static string usesLdpi="ldpi";
	private static string usesMdpi="mdpi";
	private static string usesHdpi="hdpi";
	private static string usesXdpi="xdpi";
	
	private string usesDpi;
	
	private AssetBundle bundle;
	
	private string[] spriteNameArr;
	
	private int version;
	
	private bool downloadSet;
	
	private WWW www;
	
	private InitLoadingScript initLoadingScript;
	
	private string BundleURL="http://gamehost.example/AssetBundles/MysteryEscape/android/v1/";
	private string AssetName=string.Empty;
	#endregion
	
	#region Setup
	
    private void Awake()
    {
    	// The object survives scene loads, so the chosen resolution holds for the whole session.
    	DontDestroyOnLoad(this);
		
		fixAssetResolutions();
    }
	
	private void fixAssetResolutions()
	{
		assumedWidth=480f;
		assumedHeight=320f;
		
		float landscapeWidth=Screen.width;
		
		float dpi=Screen.dpi;
		
		print("landscapeWidth: "+landscapeWidth);
		
		// A first guess from screen width alone, for example 800 pixels wide gives hdpi.
		if(landscapeWidth<=320)
		{
			if(dpi<=1)
			{
				usesDpi=usesLdpi;
			}
			else
			{
				usesDpi=usesLdpi;
			}
		}
		else if(landscapeWidth<=480)
		{
			if(dpi<1)
			{
				usesDpi=usesMdpi;
			}
			else if(dpi==1)
			{
				usesDpi=usesMdpi;
			}
			else if(dpi>=2)
			{
				usesDpi=usesMdpi;
			}
			else
			{
				usesDpi=usesMdpi;
			}
		}
		else if(landscapeWidth<=854)
		{
			if(dpi<=1)
			{
				usesDpi=usesHdpi;
			}
			else
			{
				usesDpi=usesHdpi;
			}
		}
		else
		{
			if(dpi<1)
			{
				usesDpi=usesXdpi;
			}
			else
			{
				usesDpi=usesXdpi;
			}
		}
		
		// This replaces the width guess with the first folder, from ldpi upward, that has Particle
		// textures.
		setusesDpi();
		
		// Each folder's target size, for example hdpi gives 800 by 480.
		if (usesDpi==usesLdpi)
		{
			assumedWidth=320f;
			assumedHeight=240f;
		}
		else if (usesDpi==usesMdpi)
		{
			assumedWidth=480f;
			assumedHeight=320f;
		}
		else if (usesDpi==usesHdpi)
		{
			assumedWidth=800f;
			assumedHeight=480f;
		}
		else if (usesDpi==usesXdpi)
		{
			assumedWidth=960f;
			assumedHeight=640f;
		}
		
		setCamera();
		
		print("usesDpi: "+usesDpi);
	}
	
	/// <summary>
	/// Tries ldpi, mdpi, hdpi and xdpi in order and keeps the first that has textures under
	/// Particle; if none has them, usesDpi ends as xdpi and it returns false.
	/// </summary>
	private bool setusesDpi()
	{
		usesDpi=usesLdpi;
		
		Texture[] particleTxtr=Resources.LoadAll<Texture>(usesDpi+"/Particle");
		
		print("particleTxtr: "+particleTxtr.Length);
		
		if(particleTxtr.Length>0)
		return true;
		
		usesDpi=usesMdpi;
		
		particleTxtr=Resources.LoadAll<Texture>(usesDpi+"/Particle");
		
		if(particleTxtr.Length>0)
		return true;
		
		usesDpi=usesHdpi;
		
		particleTxtr=Resources.LoadAll<Texture>(usesDpi+"/Particle");
		
		if(particleTxtr.Length>0)
		return true;
		
		usesDpi=usesXdpi;
		
		particleTxtr=Resources.LoadAll<Texture>(usesDpi+"/Particle");
		
		if(particleTxtr.Length>0)
		return true;
		
		return false;
	}
	
	/// <summary>
	/// Scales an x value written for width 480 to the chosen width, for example hdpi 6 becomes
	/// 6/480*800 = 10. An unknown folder gives 0.
	/// </summary>
	public float convertWidth(float value)
	{
		float f=0;
		
		if (usesDpi==usesLdpi)
		{
			f=value/480*320;
		}
		else if (usesDpi==usesMdpi)
		{
			f=value;
		}
		else if (usesDpi==usesHdpi)
		{
			f=value/480*800;
		}
		else if (usesDpi==usesXdpi)
		{
			f=value/480*960;
		}
		
		return f;
	}
	
	/// <summary>
	/// Scales a y value written for height 320, for example xdpi 1.22 becomes 1.22/320*640 = 2.44.
	/// </summary>
	public float convertHeight(float value)
	{
		float f=0;
		
		if (usesDpi==usesLdpi)
		{
			f=value/320*240;
		}
		else if (usesDpi==usesMdpi)
		{
			f=value;
		}
		else if (usesDpi==usesHdpi)
		{
			f=value/320*480;
		}
		else if (usesDpi==usesXdpi)
		{
			f=value/320*640;
		}
		
		return f;
	}
	
	public float getWidth()
	{
		return assumedWidth;
	}
	
	public float getHeight()
	{
		return assumedHeight;
	}
	
	/// <summary>
	/// Half the view height becomes height*0.005 world units, for example mdpi 320 gives 1.6, and
	/// the aspect ratio becomes 1.5.
	/// </summary>
	public void setCamera()
	{
		Camera.main.orthographicSize=assumedHeight*0.005f;
		Camera.main.aspect=assumedWidth/assumedHeight;
	}
	
	public bool getDownloadSet()
	{
		return downloadSet;
	}
	
	/// <summary>
	/// Reads the current download, so it needs DownloadAssetBundle to have started.
	/// </summary>
	public float getProgress()
	{
		return www.progress;
	}
	
	public void DownloadAssetBundle(InitLoadingScript initLdngScript)
	{
		initLoadingScript=initLdngScript;
		
		StartCoroutine(DownloadAndCache());
	}
	
	/// <summary>
	/// Clears the cache first, so the bundle is always fetched again. It waits until caching is
	/// ready, then yields on the request until it is done. On an error it calls checkNetConnection
	/// and throws, which ends the coroutine before any scene loads.
	/// </summary>
	IEnumerator DownloadAndCache ()
	{
		// Wait for the Caching system to be ready
		Caching.CleanCache();
	        while (!Caching.ready)
	            yield return null;
		
		using(www= WWW.LoadFromCacheOrDownload (BundleURL+usesDpi, version))
		{
			while (!www.isDone)
			{
				initLoadingScript.SetLoadingSet(true);
				
				print("SetLoadingSet");
				
				yield return www;
			}
			
			if (www.error != null)
			{
				downloadSet=false;
				
				initLoadingScript.checkNetConnection();
				throw new Exception ("WWW download had an error:" + www.error);
			}
			
			downloadSet=false;
			
			bundle = www.assetBundle;
			
			// The asset names are kept for the bundle loader, which reads them again itself.
			spriteNameArr=bundle.GetAllAssetNames();
		}
		
		Application.LoadLevel("HomeScene");
		
		initLoadingScript.SetInitLoadingCmplt();
	}
	#endregion
	
	/// <summary>
	/// Needs the downloaded bundle. It gathers sprites from every bundle asset whose path contains
	/// the lowercased name followed by a slash, skipping .txt files. It counts them all, then
	/// copies them into one flat array in bundle order.
	/// </summary>
	public Sprite[] loadAssets1(string levelStng)
	{
		List <Sprite[]> assetArrList=new List<Sprite[]> ();
		
		int assetSize=0;
		
		spriteNameArr=bundle.GetAllAssetNames();
		
		for(int k=0; k<spriteNameArr.Length; k++)
		{
			if(spriteNameArr[k].Contains(levelStng.ToLower()+"/") && !spriteNameArr[k].Contains(".txt"))
			{
				assetArrList.Add(bundle.LoadAssetWithSubAssets<Sprite>(spriteNameArr[k]));
			}
		}
		
		for (int i=0; i<assetArrList.Count; i++)
		{
			assetSize+=assetArrList[i].Length;
		}
		
		Sprite[] assets=new Sprite[assetSize];
			
		assetSize=0;
		
		for (int i=0; i<assetArrList.Count; i++)
		{
			for (int j=0; j<assetArrList[i].Length; j++)
			{
				assets[assetSize]=assetArrList[i][j];
				assetSize++;
			}
		}
		
		return assets;
	}
	
	/// <summary>
	/// Loads every sprite under the chosen folder plus the given subpath in Resources; the result
	/// is empty if nothing matches.
	/// </summary>
	public Sprite[] loadAssets(string levelStng)
	{
		Sprite[] assets=Resources.LoadAll<Sprite>(usesDpi+"/"+levelStng);
		
		print("levelTexture: "+assets.Length);
		
		return assets;
	}
	
	public Sprite[] loadSprites(string levelStng)
	{
		Sprite[] spriteArr=Resources.LoadAll<Sprite>(usesDpi+"/"+levelStng);
		
		print("levelTexture: "+spriteArr.Length);
		
		return spriteArr;
	}
	
	/// <summary>
	/// Returns the first texture found, so a path with no textures throws an index error.
	/// </summary>
	public Texture loadTexture(string levelStng)
	{
		Texture[] levelTexture=Resources.LoadAll<Texture>(usesDpi+"/"+levelStng);
		
		print("levelTexture: "+levelTexture[0]+" : "+usesDpi);
		
		return levelTexture[0];
	}
}
