/*
 * Wraps ad networks behind static helpers, mainly AdMob interstitials and MoPub interstitial or
 * video ads, and every request or show path returns early once PreferenceManager.AdsRemoved is
 * true. The MoPub path runs in two steps. LoadMopub advances a persistent counter and requests the
 * ad for that count. ShowMopub later reads the same count to show that kind of ad. Both steps read
 * and write the shared MoPubManager.INTERSTITIAL_AD_STATE, which keeps a request from being sent
 * while one is loading or ready. The AdMob interstitial requests its own replacement each time one
 * closes.
 */
using UnityEngine;
using GoogleMobileAds.Api;
using System;

public class AdManager
{
    #region Tapjoy
    public const string TAPJOY_APP_SECRET_KEY = "YOUR_TAPJOY_APP_SECRET_KEY";
    public const string TAPJOY_APP_ID = "YOUR_TAPJOY_APP_ID";
    public const string TAPJOY_RECONNECT_ID = "YOUR_TAPJOY_RECONNECT_ID";
    /// <summary>
    /// Static flag that starts false; no method in this class reads or sets it.
    /// </summary>
    public static bool TAPJOY_INIT;
    #endregion

    #region Chartboost
    public const string CB_APPID = "YOUR_CHARTBOOST_APP_ID";
    public const string CB_APPSIGNATURE = "YOUR_CHARTBOOST_APP_SIGNATURE";
    #endregion

    #region AdMob
    public const string AdMob_BannerAd = "YOUR_ADMOB_BANNER_AD_UNIT_ID";
    public const string AdMob_AllInterstitial = "YOUR_ADMOB_INTERSTITIAL_AD_UNIT_ID";
    /// <summary>
    /// PlayerPrefs key under which the ad counter is stored, so the count carries over between app
    /// launches.
    /// </summary>
    public const string AD_COUNT_PREFERENCE = "AD_COUNT_PREFERENCE";
    /// <summary>
    /// Lower bound on the ad counter: the counter must be above this before any MoPub ad is loaded
    /// or shown, and it is also the counter's value when nothing is stored yet.
    /// </summary>
    public const int SKIP_AD_TILL = 0;
    public static int AD_COUNT_SESSION = 0;

    /// <summary>
    /// Reads and writes PlayerPrefs on every access, so AD_COUNT++ is a read followed by a write of
    /// the value plus one.
    /// </summary>
    public static int AD_COUNT
    {
        get
        {
            return PlayerPrefs.GetInt(AD_COUNT_PREFERENCE, SKIP_AD_TILL);
        }
        set
        {
            PlayerPrefs.SetInt(AD_COUNT_PREFERENCE, value);
        }
    }
    
    /// <summary>
    /// Static AdMob objects, shared by every caller; interstitial stays null until the first
    /// RequestAdMobInterstitial.
    /// </summary>
    public static BannerView bannerView;
    public static InterstitialAd interstitial;

    /// <summary>
    /// Destroys any earlier interstitial before building a new one for the same ad unit, so only
    /// one AdMob interstitial object is held at a time.
    /// </summary>
    public static void RequestAdMobInterstitial()
    {
        if (PreferenceManager.AdsRemoved) return;

        if (interstitial != null) interstitial.Destroy();
        interstitial = new InterstitialAd(AdMob_AllInterstitial);
        AdRequest request = new AdRequest.Builder().Build();
        interstitial.LoadAd(request);
        Debug.Log("RequestAdMobInterstitial");
    }

    public static void ShowAdmobInterstitial()
    {
        if (PreferenceManager.AdsRemoved) return;
        // When the ad is not loaded yet, no ad is shown and a new request goes out instead.
        if (interstitial.IsLoaded())
        {

            // A fresh handler is attached before each show so a new interstitial is requested once
            // this one closes; each request destroys the old interstitial object and replaces it.
            interstitial.AdClosed += delegate(object sender, EventArgs e)
            {
                RequestAdMobInterstitial();
            };

            interstitial.Show();
            Debug.Log("ShowAdmonInterstitial");
        }
        else
        {
            RequestAdMobInterstitial();
        }
    }

    /// <summary>
    /// These banner and interstitial handlers only write a log line. They change no state and can
    /// be attached to the AdMob events without side effects.
    /// </summary>
    public void HandleAdLoaded(object sender, EventArgs args)
    {
        Debug.Log("HandleAdLoaded event received.");
    }

    public void HandleAdFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
        Debug.Log("HandleFailedToReceiveAd event received with message: " + args.Message);
    }

    public void HandleAdOpened(object sender, EventArgs args)
    {
        Debug.Log("HandleAdOpened event received");
    }

    void HandleAdClosing(object sender, EventArgs args)
    {
        Debug.Log("HandleAdClosing event received");
    }

    public void HandleAdClosed(object sender, EventArgs args)
    {
        Debug.Log("HandleAdClosed event received");
    }

    public void HandleAdLeftApplication(object sender, EventArgs args)
    {
        Debug.Log("HandleAdLeftApplication event received");
    }

    public void HandleInterstitialLoaded(object sender, EventArgs args)
    {
        Debug.Log("HandleInterstitialLoaded event received.");
    }

    public void HandleInterstitialFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
        Debug.Log("HandleInterstitialFailedToLoad event received with message: " + args.Message);
    }

    public void HandleInterstitialOpened(object sender, EventArgs args)
    {
        Debug.Log("HandleInterstitialOpened event received");
    }

    void HandleInterstitialClosing(object sender, EventArgs args)
    {
        Debug.Log("HandleInterstitialClosing event received");
    }

    public void HandleInterstitialClosed(object sender, EventArgs args)
    {
        Debug.Log("HandleInterstitialClosed event received");
    }

    public void HandleInterstitialLeftApplication(object sender, EventArgs args)
    {
        Debug.Log("HandleInterstitialLeftApplication event received");
    }
    #endregion

    #region Upsight
    /// <summary>
    /// Searches the scene for the object tagged UpsightManager each time the property is read, then
    /// returns that object's UpsightAdmanager component.
    /// </summary>
    public static UpsightAdmanager upSightAdmanager
    {
        get
        {
            return GameObject.FindGameObjectWithTag("UpsightManager").GetComponent<UpsightAdmanager>();
        }
    }


    #endregion

    #region "PlayHeaven"
    /// <summary>
    /// Placement tags passed to ShowPHContent; MainMenu passes PH_GAMELAUNCH on the first launch.
    /// </summary>
    public const string PH_GAMELAUNCH = "game_launch";
    public const string PH_LEVEL_SELECT = "level_select";
    public const string PH_GAMERESUME = "game_resume";
    public const string PH_LEVELCOMPLETE = "level_complete";
    public const string PH_STOREOPEN = "store_open";
    public const string PH_MAINMENU = "main_menu";
    public const string PH_INAPPOPEN = "iap_open";
    public static void ShowPHContent(string tag)
    {

        if (PreferenceManager.AdsRemoved) return;
    }

    #endregion

    #region Mopub
    /// <summary>
    /// Platform selector values; PLATFORM is fixed to the Android value at compile time.
    /// </summary>
    public const int P_ANDROID = 0;
    public const int P_AMAZON = 1;
    public const int PLATFORM = P_ANDROID;
    #region "Android"
    public const string MP_BannerAd = "YOUR_MOPUB_BANNER_AD_UNIT_ID";
    public const string MP_AllInterstitial = "YOUR_MOPUB_INTERSTITIAL_AD_UNIT_ID";
    public const string MP_VIDEO = "YOUR_MOPUB_VIDEO_AD_UNIT_ID";
    #endregion


    /// <summary>
    /// Requests a MoPub interstitial only when the shared state is neither READY nor LOADING. This
    /// stops duplicate requests while one is in flight or waiting to be shown.
    /// </summary>
    private static void LoadMopubInterstitial()
    {

        Debug.Log("AD_LOG: ADManager.LoadMopubInterstitial");
        if (PreferenceManager.AdsRemoved) return;
        if (MoPubManager.INTERSTITIAL_AD_STATE != MoPubManager.INTERSTITIAL_STATES.READY && MoPubManager.INTERSTITIAL_AD_STATE != MoPubManager.INTERSTITIAL_STATES.LOADING)
        {
            Debug.Log("AD_LOG: Loading Interstitial. Ad State: " + MoPubManager.INTERSTITIAL_AD_STATE);
            MoPub.requestInterstitialAd(AdManager.MP_AllInterstitial, "");
            // The state is marked LOADING as soon as the request is sent, so a second call before
            // MoPubManager reports back takes the else branch.
            MoPubManager.INTERSTITIAL_AD_STATE = MoPubManager.INTERSTITIAL_STATES.LOADING;
        }
        else
        {
            Debug.Log("AD_LOG: Interstitial is already laoded. Ad State: " + MoPubManager.INTERSTITIAL_AD_STATE);
        }
    }

    /// <summary>
    /// Uses the same INTERSTITIAL_AD_STATE as the interstitial loader, so a ready or loading
    /// interstitial also blocks a video request, and the reverse holds too.
    /// </summary>
    private static void LoadMopubVideo()
    {

        Debug.Log("AD_LOG: ADManager.LoadMopubVideo");
        if (PreferenceManager.AdsRemoved) return;
        if (MoPubManager.INTERSTITIAL_AD_STATE != MoPubManager.INTERSTITIAL_STATES.READY && MoPubManager.INTERSTITIAL_AD_STATE != MoPubManager.INTERSTITIAL_STATES.LOADING)
        {
            Debug.Log("AD_LOG: Loading Interstitial. Ad State: " + MoPubManager.INTERSTITIAL_AD_STATE);
            MoPub.requestInterstitialAd(AdManager.MP_VIDEO, "");
            MoPubManager.INTERSTITIAL_AD_STATE = MoPubManager.INTERSTITIAL_STATES.LOADING;
        }
        else
        {
            Debug.Log("AD_LOG: Interstitial is already laoded. Ad State: " + MoPubManager.INTERSTITIAL_AD_STATE);
        }
    }

    /// <summary>
    /// Shows only from the READY state. Afterward the state becomes LOADED, which is neither READY
    /// nor LOADING, so the next LoadMopub call sends a new request.
    /// </summary>
    private static void ShowMopubINTERSTITIAL()
    {
        Debug.Log("AD_LOG: ADManager.ShowMopubContent");
        if (PreferenceManager.AdsRemoved) return;
        Debug.Log("AD_LOG: Mopub full show");
        if (MoPubManager.INTERSTITIAL_AD_STATE == MoPubManager.INTERSTITIAL_STATES.READY)
        {
            MoPub.showInterstitialAd(AdManager.MP_AllInterstitial);
            MoPubManager.INTERSTITIAL_AD_STATE = MoPubManager.INTERSTITIAL_STATES.LOADED;
        }
        else
        {
            Debug.Log("AD_LOG: Ad is not ready. Ad State: " + MoPubManager.INTERSTITIAL_AD_STATE);
        }
    }

    private static void ShowMopubVideo()
    {
        Debug.Log("AD_LOG: ADManager.ShowMopubContent");
        if (PreferenceManager.AdsRemoved) return;
        Debug.Log("AD_LOG: Mopub video show");
        if (MoPubManager.INTERSTITIAL_AD_STATE == MoPubManager.INTERSTITIAL_STATES.READY)
        {
            MoPub.showInterstitialAd(AdManager.MP_VIDEO);
            MoPubManager.INTERSTITIAL_AD_STATE = MoPubManager.INTERSTITIAL_STATES.LOADED;
        }
        else
        {
            Debug.Log("AD_LOG: Ad is not ready. Ad State: " + MoPubManager.INTERSTITIAL_AD_STATE);
        }
    }

    /// <summary>
    /// Does not change the counter, so it picks the same kind of ad that the most recent LoadMopub
    /// requested. For example, count 3 shows the video and counts 4 and 5 show interstitials.
    /// </summary>
    public static void ShowMopub()
    {
        
        if (AdManager.AD_COUNT > SKIP_AD_TILL)
        {

            if (AdManager.AD_COUNT % 3 == 0)
            {
                Debug.Log("AD_LOG: ADManager.ShowMopubVideo");
                ShowMopubVideo();
            }
            else
            {
                Debug.Log("AD_LOG: ADManager.ShowMopubInterstitial");
                ShowMopubINTERSTITIAL();
            }
        }
    }

    /// <summary>
    /// Increments the stored counter first, then loads based on the new value. Starting from 0, the
    /// calls give 1 (interstitial), 2 (interstitial), 3 (video), 4 (interstitial), and so on.
    /// </summary>
    public static void LoadMopub()
    {
        Debug.Log("AD_LOG: ADManager.LoadMopub");
        AdManager.AD_COUNT++;
        if (AdManager.AD_COUNT > SKIP_AD_TILL)
        {
            if (AdManager.AD_COUNT % 3 == 0)
            {
                Debug.Log("AD_LOG: ADManager.LoadMopub -> LoadMopubVideo");
                LoadMopubVideo();
            }
            else
            {
                Debug.Log("AD_LOG: ADManager.LoadMopub -> LoadMopubInterstitial");
                LoadMopubInterstitial();
            }
        }
    }
    #endregion

}
