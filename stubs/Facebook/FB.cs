// Stands in for the Facebook SDK for Unity (FB.API, FB.ShareLink, the example LogView): a like or share reports not done unless a test sets it done.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Facebook.Unity
{
	public delegate void FacebookDelegate<T>(T result) where T : IResult;
	
	public enum HttpMethod { GET, POST, DELETE }
	
	public interface IResult { bool Cancelled { get; } }
	public interface IGraphResult : IResult { }
	public interface IShareResult : IResult { }
	
	public static class FB
	{
		private static bool likeDone, shareDone;
		
		public static void SetLikeDone(bool done) { likeDone=done; }
		public static void SetShareDone(bool done) { shareDone=done; }
		
		public static void API(string query, HttpMethod method, FacebookDelegate<IGraphResult> callback=null, IDictionary<string, string> formData=null)
		{
			bool done=likeDone && query=="me/og.likes" && method==HttpMethod.POST;
			// The callback runs at once, inside the call, whereas the real SDK answers later after
			// a network request.
			if(callback!=null) callback(new Result(done));
		}
		
		public static void ShareLink(Uri contentURL, string contentTitle="", string contentDescription="", Uri photoURL=null, FacebookDelegate<IShareResult> callback=null)
		{
			if(callback!=null) callback(new Result(shareDone));
		}
		
		private class Result : IGraphResult, IShareResult
		{
			public bool Cancelled { get; private set; }
			public Result(bool done) { Cancelled=!done; }
		}
	}
}

namespace Facebook.Unity.Example
{
	public static class LogView
	{
		public static void AddLog(string log) { Debug.Log(log); }
	}
}
