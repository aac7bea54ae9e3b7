/*
 * Startup step. On Android it queues Java calls that configure a cross-promotion library with the
 * current activity and ADManger's banner id. On every platform it then calls Init on ADManger and
 * UMengManger and loads the StartLoading scene.
 */
using UnityEngine;

public class InitGame : MonoBehaviour {
	
	void Awake(){
		if (Application.platform == RuntimePlatform.Android) {
			AndroidJavaClass player = new AndroidJavaClass ("com.unity3d.player.UnityPlayer");
			var activity = player.GetStatic<AndroidJavaObject> ("currentActivity");

			AndroidJavaClass logEx = new AndroidJavaClass ("com.veldalio.crosspromotion.LogEx");
			// The Java calls are posted to the Android UI thread, so they may run after Awake
			// returns and the scene load has started.
			activity.Call ("runOnUiThread", new AndroidJavaRunnable (delegate {
				logEx.CallStatic ("setDebug", false);
				AndroidJavaClass crossPromotion = new AndroidJavaClass ("com.veldalio.crosspromotion.ZYCrossPromotion");
				crossPromotion.CallStatic ("setCurrentContext", activity);
				crossPromotion.CallStatic ("setDefaultBannerAdId", ADManger.getAdmobBannerId);
				crossPromotion.CallStatic ("init");
				crossPromotion.CallStatic ("requestExitCP");
				crossPromotion.CallStatic ("requestNewPopWindow");
			}));
		}

		ADManger.inter.Init ();
		UMengManger.inter.Init ();
		Application.LoadLevel ("StartLoading");
	}
	
	
	void Update () {
		
	}
}
