/*
 * Manages a single smart banner ad, anchored at the bottom center, through static calls. Init
 * creates a persistent GameObject only while Player.mAdvertisementOff is false. Its Awake
 * initializes or re-targets the ad SDK and stores the new banner in mBanner, hidden until Show.
 * Show, Hide and Refresh do nothing before that banner exists or while ads are off.
 */
using UnityEngine;

public class AdMob : MonoBehaviour
{
    private const string ANDROID_ID = "YOUR_ADMOB_ANDROID_BANNER_UNIT_ID";

    private const string IOS_ID = "YOUR_ADMOB_IOS_BANNER_UNIT_ID";

    public static GoogleMobileAdBanner mBanner;

    public static void Init()
    {
        if (!Player.mAdvertisementOff)
        {
            new GameObject("AdMob").AddComponent(typeof(AdMob));
        }
    }

    private void Awake()
    {
        Object.DontDestroyOnLoad(base.gameObject);
        Set();
    }

    private static void Set()
    {
        if (GoogleMobileAd.IsInited)
        {
            // The unit IDs are set again only when the current one differs from ANDROID_ID.
            if (!GoogleMobileAd.BannersUunitId.Equals(ANDROID_ID))
            {
                GoogleMobileAd.SetBannersUnitID(ANDROID_ID, IOS_ID);
            }
        }
        else
        {
            GoogleMobileAd.Init(ANDROID_ID, IOS_ID);
        }
        mBanner = GoogleMobileAd.CreateAdBanner(TextAnchor.LowerCenter, GADBannerSize.SMART_BANNER);
        // The banner stays hidden after loading until Show is called.
        mBanner.ShowOnLoad = false;
    }

    private void OnDestroy()
    {
        Hide();
    }

    public static void Show()
    {
        // Only a loaded banner that is not already on screen is shown.
        if (!Player.mAdvertisementOff && !(mBanner == null) && mBanner.IsLoaded && !mBanner.IsOnScreen)
        {
            mBanner.Show();
        }
    }

    public static void Hide()
    {
        if (!Player.mAdvertisementOff && !(mBanner == null))
        {
            if (mBanner.IsOnScreen)
            {
                mBanner.Hide();
            }
            else
            {
                // If the banner is not yet on screen, clearing ShowOnLoad stops a later load from
                // displaying it.
                mBanner.ShowOnLoad = false;
            }
        }
    }

    public static void Off()
    {
        // Unlike Hide, this ignores mAdvertisementOff, so it can still hide the banner after ads
        // are switched off.
        if (!(mBanner == null))
        {
            if (mBanner.IsOnScreen)
            {
                mBanner.Hide();
            }
            else
            {
                mBanner.ShowOnLoad = false;
            }
        }
    }

    public static void Refresh()
    {
        if (!Player.mAdvertisementOff && mBanner != null && mBanner.IsLoaded)
        {
            mBanner.Refresh();
        }
    }
}
