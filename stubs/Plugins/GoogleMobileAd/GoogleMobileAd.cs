// Stand-in for the Google Mobile Ad plug-in (ads are not rebuilt): no ad is fetched or shown; a banner
// keeps its place and visibility, and an interstitial request reports loaded, a show reports opened,
// to the listeners.
using UnityEngine;
using System.Collections.Generic;

public class CEvent
{
	public string name;
}

public class EventDispatcher
{
	readonly Dictionary<string, List<EventHandlerFunction>> listeners = new Dictionary<string, List<EventHandlerFunction>>();

	public void addEventListener(string eventName, EventHandlerFunction handler)
	{
		if (!listeners.ContainsKey(eventName)) listeners[eventName] = new List<EventHandlerFunction>();
		listeners[eventName].Add(handler);
	}

	public void dispatch(string eventName)
	{
		Debug.Log("GoogleMobileAd: " + eventName);
		if (listeners.ContainsKey(eventName))
			foreach (EventHandlerFunction handler in listeners[eventName].ToArray()) handler();
	}
}

public class GoogleMobileAdBanner
{
	public TextAnchor anchor;
	public GADBannerSize size;
	public bool IsOnScreen = true;
	// A smart banner's height in pixels.
	public int height = 100;

	public void Hide()
	{
		IsOnScreen = false;
	}
}

public static class GoogleMobileAd
{
	public static readonly EventDispatcher controller = new EventDispatcher();

	public static void Init(string androidBannerID, string iosBannerID)
	{
		Debug.Log("GoogleMobileAd: init");
	}

	public static void SetInterstisialsUnitID(string androidID, string iosID) { }

	public static void AddTestDevice(string deviceID) { }

	public static GoogleMobileAdBanner CreateAdBanner(TextAnchor anchor, GADBannerSize size)
	{
		Debug.Log("GoogleMobileAd: banner created");
		return new GoogleMobileAdBanner { anchor = anchor, size = size };
	}

	public static void LoadInterstitialAd()
	{
		controller.dispatch("on_interstitial_ad_loaded");
	}

	public static void ShowInterstitialAd()
	{
		controller.dispatch("on_interstitial_ad_opened");
	}
}
