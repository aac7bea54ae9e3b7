// Stand-in for the Umeng analytics SDK (analytics is not rebuilt): nothing is sent; the session's key
// and channel are kept, and with logging on each call is logged through Debug.Log.
using UnityEngine;

namespace Umeng
{
	public class Analytics
	{
		public static string AppKey;
		public static string ChannelId;
		protected static bool logEnabled;

		protected static void Log(string call)
		{
			if (logEnabled) Debug.Log("Umeng: " + call);
		}

		public static void StartWithAppKeyAndChannelId(string appKey, string channelId)
		{
			AppKey = appKey;
			ChannelId = channelId;
			Log("start " + appKey + " " + channelId);
		}

		public static void SetLogEnabled(bool value)
		{
			logEnabled = value;
		}

		public static void onResume(string appKey, string channelId)
		{
			Log("onResume " + appKey + " " + channelId);
		}

		public static void onPause()
		{
			Log("onPause");
		}

		public static void onKillProcess()
		{
			Log("onKillProcess");
		}
	}

	public class GA : Analytics
	{
		public static void StartLevel(string level)
		{
			Log("startLevel " + level);
		}
	}
}
