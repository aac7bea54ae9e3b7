using UnityEngine;

/// <summary>
/// 统计sdk例子。
/// </summary>
public class Example : MonoBehaviour {


	// Use this for initialization
	void Start () {
		 
		//调用统计API接口：
		Umeng.Analytics.StartWithAppKeyAndChannelId("app key", "App Store");

		// Logging is enabled only after the session start call.
		Umeng.Analytics.SetLogEnabled(true);

		// A level starts after the session begins.
		Umeng.GA.StartLevel("your level name");
		
	}
}
