using UnityEngine;
using Umeng;

public class UmengManager : MonoBehaviour {

	bool isPause = true;
	void Awake(){
		DontDestroyOnLoad (transform.gameObject);
		Umeng.Analytics.onResume(Analytics.AppKey, Analytics.ChannelId);
	}


	/// <summary>
	/// The engine passes the state: true when the app goes to the background, false when it comes
	/// back, and false once at startup.
	/// </summary>
	void OnApplicationPause(bool pauseStatus) {
		isPause = pauseStatus;
		if(isPause){
			Analytics.onPause();
		}else{
			Umeng.Analytics.onResume(Analytics.AppKey, Analytics.ChannelId);
		}
	}
	
	void OnApplicationQuit () {
		Analytics.onKillProcess();
	}

}
