/*
 * Wraps the GoogleMobileAd plugin in a lazily created singleton that is kept across scene loads.
 * Init sets the unit IDs, subscribes to the interstitial events, creates a hidden smart banner at
 * the bottom of the screen and requests an interstitial. Because the loaded handler shows the ad
 * at once, every load request that succeeds ends with the ad on screen. ADHight turns the banner's
 * pixel height into the game's reference units.
 */
using UnityEngine;

public class ADManger : MonoBehaviour {

    bool IsInterstisialsAdReady = false; // 插屏广告
    private static string androidBanner = "YOUR_ANDROID_BANNER_UNIT_ID";
    private static string androidInterstitial = "YOUR_ANDROID_INTERSTITIAL_UNIT_ID";
    private static string iosBanner = "YOUR_IOS_BANNER_UNIT_ID";
    private static string iosInterstitial = "YOUR_IOS_INTERSTITIAL_UNIT_ID";
    GoogleMobileAdBanner banner1;
    /// <summary>
    /// 广告的高度
    /// 因为AD 总是位于画面的底部
    /// </summary>
    public static int ADHight
    {
        get
        {
            // banner1 stays null until Init runs, so the height is 0 before Init and while the
            // banner is hidden.
            if (inter.banner1 == null) return 0;
            if (!inter.banner1.IsOnScreen) return 0;

            int defulReferenceScreenHeight = 1280;
            // Scales the height to a 1280-pixel reference screen with integer division: a 100 px
            // banner on a 1920 px screen gives 66. If ItemCamera.camera is set, that value is
            // multiplied by its orthographic size and rounded up.
            int len = (inter.banner1.height * defulReferenceScreenHeight / Screen.height);
            if (ItemCamera.camera != null)
            {
                len = Mathf.CeilToInt(len * ItemCamera.camera.orthographicSize);
            }

            // Only these two screen heights double the result: with no camera, 100 px at 1136
            // gives 112, then 224.
            if (Screen.height == 960 || Screen.height == 1136)
            {
                len *= 2;
            }

            return len;
        }

    }


    static ADManger _inter;

    /// <summary>
    /// 广告实例
    /// </summary>
    public static ADManger inter
    {
        get
        {
            if (_inter == null)
            {
                // Init is not called here, so callers must call it before any banner or
                // interstitial exists.
                GameObject go = new GameObject();
                go.AddComponent<ADManger>();
                DontDestroyOnLoad(go);
                _inter = go.GetComponent<ADManger>();
            }
            return _inter;
        }
    }


    //Use this for initialization

    public void Init()
    {
        //Init the api with your banner and interstitial codes (you can find banner or interstitial code in 
        // your Google dashboard
        GoogleMobileAd.Init(androidBanner, iosBanner);
        GoogleMobileAd.SetInterstisialsUnitID(androidInterstitial, iosInterstitial);
        //Add some test device
        GoogleMobileAd.AddTestDevice("YOUR_TEST_DEVICE_ID");
        //Listen to some events
        GoogleMobileAd.controller.addEventListener("on_interstitial_ad_loaded", new EventHandlerFunction(this.OnInterstisialsLoaded));
        GoogleMobileAd.controller.addEventListener("on_interstitial_ad_opened", new EventHandlerFunction(this.OnInterstisialsOpen));
        GoogleMobileAd.controller.addEventListener("on_interstitial_ad_failed_loading", new EventHandlerFunction(this.OnInterstisialsFailedLoading));

        //Create a smart banner
        banner1 = GoogleMobileAd.CreateAdBanner(TextAnchor.LowerCenter, GADBannerSize.SMART_BANNER);
        //Hide it immediatly
        banner1.Hide();

        //Preload an interstistials
        GoogleMobileAd.LoadInterstitialAd();
    }
    void Update()
    {
    }
    void OnLevelWasLoaded()
    {
        if (banner1 == null) {
            // Runs after each scene load and recreates the banner only when the reference is null.
            banner1 = GoogleMobileAd.CreateAdBanner(TextAnchor.LowerCenter, GADBannerSize.SMART_BANNER);
        }
    }

    /// <summary>
    /// 获取 ADMOB ID
    /// </summary>
    public static string getAdmobBannerId
    {
        get {
            return androidBanner;
        }
    }

    public static void ShowInterstitial()
    {
        // Only requests a load; the ad is displayed in the loaded callback.
        GoogleMobileAd.LoadInterstitialAd();
    }

    private void OnInterstisialsLoaded()
    {
        IsInterstisialsAdReady = true;
        GoogleMobileAd.ShowInterstitialAd();
    }

    private void OnInterstisialsOpen()
    {
        IsInterstisialsAdReady = false; 
    }

    private void OnInterstisialsFailedLoading()
    {
        IsInterstisialsAdReady = false;
    }

}
