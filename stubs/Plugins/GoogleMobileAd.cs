// Stands in for the Google Mobile Ads plug-in (GoogleMobileAd, its banner, GADBannerSize): no network, the banner holds its flags
using UnityEngine;

public enum GADBannerSize
{
	BANNER,
	SMART_BANNER
}

public class GoogleMobileAdBanner
{
	public TextAnchor mAnchor;
	public GADBannerSize mSize;
	public bool ShowOnLoad = true;
	public bool IsLoaded = true;
	public bool IsOnScreen;
	public int mRefreshed;

	public GoogleMobileAdBanner(TextAnchor anchor, GADBannerSize size)
	{
		mAnchor = anchor;
		mSize = size;
	}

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
		mRefreshed++;
	}
}

public static class GoogleMobileAd
{
	public static bool IsInited;
	public static string BannersUunitId = string.Empty;
	public static string mIOSId = string.Empty;

	public static void Init(string android, string ios)
	{
		IsInited = true;
		SetBannersUnitID(android, ios);
	}

	public static void SetBannersUnitID(string android, string ios)
	{
		BannersUunitId = android;
		mIOSId = ios;
	}

	public static GoogleMobileAdBanner CreateAdBanner(TextAnchor anchor, GADBannerSize size)
	{
		return new GoogleMobileAdBanner(anchor, size);
	}
}
