// Stand-in for the Facebook SDK for Unity (Facebook.Unity): init and sign-in succeed with a local test account; FeedShare is logged.
using System;
using System.Collections.Generic;
using StandIn;

namespace Facebook.Unity
{
	public delegate void InitDelegate();
	public delegate void HideUnityDelegate(bool isUnityShown);
	public delegate void FacebookDelegate<T>(T result) where T : IResult;

	public interface IResult
	{
		string Error { get; }
		bool Cancelled { get; }
	}

	public interface ILoginResult : IResult { }

	public interface IShareResult : IResult
	{
		string PostId { get; }
	}

	class Result : ILoginResult, IShareResult
	{
		/// <summary>
		/// Every result here has no error and is never cancelled, whereas the Facebook SDK reports
		/// Cancelled when the player closes its dialog.
		/// </summary>
		public string Error { get { return null; } }
		public bool Cancelled { get { return false; } }
		public string PostId { get; set; }
	}

	public static class FB
	{
		static int posts;

		static FB() { Host.Resetting += () => IsInitialized = IsLoggedIn = false; }

		public static bool IsInitialized { get; private set; }
		public static bool IsLoggedIn { get; private set; }

		public static void Init(InitDelegate onInitComplete, HideUnityDelegate onHideUnity)
		{
			IsInitialized = true;
			onInitComplete?.Invoke();
		}

		public static void LogInWithReadPermissions(IEnumerable<string> permissions, FacebookDelegate<ILoginResult> callback)
		{
			IsLoggedIn = true;
			Host.Write("Facebook: signed in as the local test account (" + string.Join(",", permissions) + ")");
			callback?.Invoke(new Result());
		}

		public static void FeedShare(string toId, Uri link, string linkName, string linkCaption, string linkDescription, Uri picture, string mediaSource, FacebookDelegate<IShareResult> callback)
		{
			Host.Write("Facebook: feed share " + link + " picture " + picture + " \"" + linkName + "\"");
			callback?.Invoke(new Result { PostId = "test_post_" + ++posts });
		}
	}
}
