/*
 * Keeps one scene-wide Google Mobile Ads manager: the first instance is stored in the static
 * Instance, and later copies destroy their GameObject. Start loads one interstitial, and ShowPopup
 * displays it only once loading has finished, doing nothing otherwise. RequestBanner and
 * RequestInterstitial follow the same steps: create the ad, attach logging handlers for each
 * lifecycle event, then load it with a default request. Every handler only prints the event.
 */
using UnityEngine;
using GoogleMobileAds.Api;
using System;

public class MyAdmob : MonoBehaviour {

    /// <summary>
    /// Set in Awake by the first instance to wake.
    /// </summary>
    public static MyAdmob Instance;
    
    private BannerView bannerView;
    private InterstitialAd interstitial;
    /// <summary>
    /// Ad unit ids passed to the BannerView and InterstitialAd constructors.
    /// </summary>
    private string adBannerId = "ca-app-pub-XXXXXXXXXXXXXXXX/BANNER_AD_UNIT_ID";
    private string adPopupId = "ca-app-pub-XXXXXXXXXXXXXXXX/INTERSTITIAL_AD_UNIT_ID";


	void Awake () 
    {
	   if (Instance == null)
	   {
	      Instance = this;
	   }
	   else
	   {
	      // Destroys the whole GameObject, not just this component, so other components on a
	      // duplicate go too.
	      Destroy(this.gameObject);
	   }
	}
	
	// Use this for initialization
	void Start () 
    {
        RequestInterstitial();
	}

    public void ShowPopup()
    {
        // Precondition: Start must have run, since interstitial is created there.
        if (interstitial.IsLoaded())
        {
            interstitial.Show();
        }
    }

    private void RequestBanner()
    {
        // A smart banner sizes itself to the screen width and is anchored at the bottom.
        this.bannerView = new BannerView(adBannerId, AdSize.SmartBanner, AdPosition.Bottom);

        this.bannerView.AdLoaded += HandleAdLoaded;
        this.bannerView.AdFailedToLoad += HandleAdFailedToLoad;
        this.bannerView.AdOpened += HandleAdOpened;
        this.bannerView.AdClosing += HandleAdClosing;
        this.bannerView.AdClosed += HandleAdClosed;
        this.bannerView.AdLeftApplication += HandleAdLeftApplication;

        // Handlers are attached before LoadAd so the load result events are caught.
        this.bannerView.LoadAd(createAdRequest());
    }

    private void RequestInterstitial()
    {
        this.interstitial = new InterstitialAd(adPopupId);

        this.interstitial.AdLoaded += HandleInterstitialLoaded;
        this.interstitial.AdFailedToLoad += HandleInterstitialFailedToLoad;
        this.interstitial.AdOpened += HandleInterstitialOpened;
        this.interstitial.AdClosing += HandleInterstitialClosing;
        this.interstitial.AdClosed += HandleInterstitialClosed;
        this.interstitial.AdLeftApplication += HandleInterstitialLeftApplication;

        // Loading is asynchronous, so IsLoaded is false until the AdLoaded event fires.
        this.interstitial.LoadAd(createAdRequest());
    }

    private AdRequest createAdRequest()
    {
        // A default request with no targeting or test-device options, built fresh for each load.
        return new AdRequest.Builder().Build();
    }

    private void ShowInterstitial()
    {
        // Same check as ShowPopup, but logs when the ad isn't ready.
        if (this.interstitial.IsLoaded())
        {
            this.interstitial.Show();
        }
        else
        {
            MonoBehaviour.print("Interstitial is not ready yet.");
        }
    } 
    /// <summary>
    /// Banner and interstitial handlers below only log, so ad events never change game state here.
    /// </summary>
    public void HandleAdLoaded(object sender, EventArgs args)
    {
        MonoBehaviour.print("HandleAdLoaded event received.");
    }

    public void HandleAdFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
        MonoBehaviour.print(
            "HandleFailedToReceiveAd event received with message: "
                            + args.Message);
    }

    public void HandleAdOpened(object sender, EventArgs args)
    {
        MonoBehaviour.print("HandleAdOpened event received");
    }

    void HandleAdClosing(object sender, EventArgs args)
    {
        MonoBehaviour.print("HandleAdClosing event received");
    }

    public void HandleAdClosed(object sender, EventArgs args)
    {
        MonoBehaviour.print("HandleAdClosed event received");
    }

    public void HandleAdLeftApplication(object sender, EventArgs args)
    {
        MonoBehaviour.print("HandleAdLeftApplication event received");
    }

    #region Interstitial callback handlers

    public void HandleInterstitialLoaded(object sender, EventArgs args)
    {
        MonoBehaviour.print("HandleInterstitialLoaded event received.");
    }

    public void HandleInterstitialFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
        MonoBehaviour.print(
            "HandleInterstitialFailedToLoad event received with message: " + args.Message);
    }

    public void HandleInterstitialOpened(object sender, EventArgs args)
    {
        MonoBehaviour.print("HandleInterstitialOpened event received");
    }

    void HandleInterstitialClosing(object sender, EventArgs args)
    {
        MonoBehaviour.print("HandleInterstitialClosing event received");
    }

    public void HandleInterstitialClosed(object sender, EventArgs args)
    {
        MonoBehaviour.print("HandleInterstitialClosed event received");
    }

    public void HandleInterstitialLeftApplication(object sender, EventArgs args)
    {
        MonoBehaviour.print("HandleInterstitialLeftApplication event received");
    }

    #endregion
}
