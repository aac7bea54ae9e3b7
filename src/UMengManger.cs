/*
 * Starts UMeng analytics through a singleton that is created on first access to inter and kept
 * across scene loads. Init uses the iOS key and App Store channel, or the Android key and Google
 * Play channel on Android, then enables logging and starts a level named Start.
 */
using UnityEngine;

public class UMengManger : MonoBehaviour {

	static UMengManger _inter ;
	public static UMengManger inter{
		get{
			if(_inter == null){
				GameObject tempG = new GameObject();
				tempG.AddComponent<UMengManger>();
				DontDestroyOnLoad(tempG);
				_inter = tempG.GetComponent<UMengManger>();
			}
			return _inter;
		}

	}

	string androidID = "YOUR_ANDROID_APP_KEY";
	string iosID = "YOUR_IOS_APP_KEY";

	public void Init(){
		string AppKey = iosID;
		string ChannelId = "App Store";

		if (Application.platform == RuntimePlatform.Android) {
			AppKey = androidID;
			ChannelId = "Google Play";
		}

		Umeng.Analytics.StartWithAppKeyAndChannelId(AppKey, ChannelId);

		Umeng.Analytics.SetLogEnabled(true);

		Umeng.GA.StartLevel("Start");
	}

	void Update(){
	}

}
