using UnityEngine;
using Umeng;

public class UmengManager : MonoBehaviour {

	bool isPause = true;
	void Awake(){
		DontDestroyOnLoad (transform.gameObject);
		Umeng.Analytics.onResume(Analytics.AppKey, Analytics.ChannelId);
	}


	/// <summary>
	/// isPause starts true, so the first callback pauses. Calls then alternate between pause and
	/// resume.
	/// </summary>
	void OnApplicationPause() {
		if(isPause){
			Analytics.onPause();
		}else{
			Umeng.Analytics.onResume(Analytics.AppKey, Analytics.ChannelId);
		}
		isPause = !isPause;
	}
	
	void OnApplicationQuit () {
		Analytics.onKillProcess();
	}

}
