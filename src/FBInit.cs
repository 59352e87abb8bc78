/*
 * Sends either a like of the page (val 1) or a share of the site link (any other val) through the
 * Facebook SDK. Unless the result says cancelled, it then reports success to GameController with
 * the same val.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Facebook.Unity;
using Facebook.Unity.Example;

public class FBInit : MonoBehaviour
{
#region Initialize variables
	
	private string pageUrl="https://www.facebook.com/studio.example";
	private string shareUrl="https://studio.example/";
	
	private int fbVal;
#endregion
	
	public void updateFB(int val)
	{
		fbVal=val;
		
		if(val==1)
		{
			FB.API("me/og.likes", HttpMethod.POST, onFBResult, new Dictionary<string, string>(){{"object", pageUrl}});
		}
		else
		{
			FB.ShareLink(new Uri(shareUrl), callback: onFBResult);
		}
	}
	
	private void onFBResult(IResult result)
	{
		LogView.AddLog("updateFB: "+fbVal+" Cancelled: "+result.Cancelled);
		
		if(!result.Cancelled)
		{
			GameController.controller.updateFBSuccess(fbVal);
		}
	}
}
