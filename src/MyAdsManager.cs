/*
 * Manages a top banner and a reusable interstitial through the Google Mobile Ads plugin, keeping
 * both in static fields shared by every instance. The first Awake creates and loads both ads;
 * later instances find the banner already exists and skip setup. Start hides the banner until
 * ShowBanner is called. The static show and hide calls return early inside the editor, and closing
 * an interstitial triggers its replacement.
 */
using UnityEngine;
using GoogleMobileAds.Api;


public class MyAdsManager : MonoBehaviour
{


    static BannerView bannerView;
    static AdRequest request;
    public static InterstitialAd interstitial;

    static string BANNERID = "YOUR_BANNER_AD_UNIT_ID";
    static string INTERSTITIALID = "YOUR_INTERSTITIAL_AD_UNIT_ID";

    static int numAdsShow;

    public static bool firstPlay;
    public static string myURL = "market://search?q=pub:Sample+Studio";
    static bool created;

    public static int GetNumAdsShow()
    {
        return numAdsShow;
    }

    public static void ShowMoreGame()
    {
        Application.OpenURL(myURL);
    }
    void Awake()
    {

        // bannerView serves as the once-only guard, so setup happens a single time per app run,
        // even across scene loads.
        if (bannerView != null)
            return;
        bannerView = new BannerView(BANNERID,
            AdSize.SmartBanner, AdPosition.Top);
        request = new AdRequest.Builder().Build();
        bannerView.LoadAd(request);

        interstitial = new InterstitialAd(INTERSTITIALID);
        interstitial.OnAdClosed += HandleInterstitialClosed;
        AdRequest request1 = new AdRequest.Builder().Build();
        interstitial.LoadAd(request1);
    }

    void Start()
    {

        HideBanner();
    }


    private void NextScreen()
    {
        Application.LoadLevel("Home");
    }
    void Update()
    {


    }

    /// <summary>
    /// Needs Awake to have run first, because bannerView is created there.
    /// </summary>
    public static void ShowBanner()
    {
        if (Application.isEditor)
            return;
        bannerView.Show();
    }

    public static void HideBanner()
    {
        if (Application.isEditor)
            return;
        bannerView.Hide();
    }
    public static void ShowInterStitial()//Kiem tra truoc khi Show
    {
        if (Application.isEditor)
            return;
        // Shows only while fewer than four ads have been counted and the current interstitial has
        // finished loading; otherwise the call does nothing.
        if (numAdsShow < 4 && interstitial.IsLoaded())
        {
            interstitial.Show();
        }
    }

    public void HandleInterstitialClosed(object sender, System.EventArgs args)
    {
        // An InterstitialAd is one-time use, so it is destroyed and a fresh one is built,
        // re-subscribed and loaded after each close.
        interstitial.Destroy();
        interstitial = new InterstitialAd(INTERSTITIALID);
        interstitial.OnAdClosed += HandleInterstitialClosed;
        AdRequest request1 = new AdRequest.Builder().Build();
        interstitial.LoadAd(request1);
        Debug.Log("close called");
    }
    void OnDestroy()
    {
        if (Application.isEditor)
            return;

    }
}
