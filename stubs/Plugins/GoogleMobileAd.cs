// Stands in for the Google Mobile Ads plug-in (GoogleMobileAd, its banner, GADBannerSize): no network, the banner holds its flags
using UnityEngine;

public enum GADBannerSize
{
	SMART_BANNER
}

public class GoogleMobileAdBanner
{
	public bool ShowOnLoad = true;
	public bool IsLoaded = true;
	public bool IsOnScreen;

	public void Show()
	{
		IsOnScreen = true;
	}

	public void Hide()
	{
		IsOnScreen = false;
	}

	public void Refresh()
	{
	}
}

public static class GoogleMobileAd
{
	public static bool IsInited;
	public static string BannersUunitId = string.Empty;

	public static void Init(string android, string ios)
	{
		IsInited = true;
		SetBannersUnitID(android, ios);
	}

	public static void SetBannersUnitID(string android, string ios)
	{
		BannersUunitId = android;
	}

	public static GoogleMobileAdBanner CreateAdBanner(TextAnchor anchor, GADBannerSize size)
	{
		return new GoogleMobileAdBanner();
	}
}
