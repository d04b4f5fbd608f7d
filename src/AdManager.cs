/*
 * Loads and shows Google Mobile Ads banner, interstitial and rewarded video ads, and turns a
 * watched ad into a buff coroutine on UIManager. Start sets the static instance, initializes the
 * SDK with the Android app id, attaches handlers to the shared rewarded-video object, requests all
 * three ad kinds and shows the banner. ShowRewardviewAd stores which buff button was pressed in
 * AdType, and the reward, completion or interstitial-close handlers then call VideoAdReward, which
 * starts the matching coroutine and clears AdType. If the rewarded video isn't loaded, an
 * interstitial is shown instead and its close grants the same pending buff.
 */
using System;
using UnityEngine;
using UnityEngine.SocialPlatforms;
using GoogleMobileAds.Api;
using GoogleMobileAds;
using Firebase.Analytics;


public class AdManager : MonoBehaviour {

    /// <summary>
    /// Assigned in Start, so scripts that read it before Start has run see null.
    /// </summary>
    public static AdManager instance;


    [Header ("Ads")]

    public       string           stId_And_App;
    public       string           stId_And_Ban;
    public       string           stId_And_Int;
    public       string           stId_And_Rwd;

    public       string           stId_Ios_App;
    public       string           stId_Ios_Ban;
    public       string           stId_Ios_Int;
    public       string           stId_Ios_Rwd;

    public       BannerView       bannerView;
    public       InterstitialAd   interstitialAd;
    private      RewardBasedVideoAd RewardView;
    /// <summary>
    /// Pending buff from the last button press; VideoAdReward sets it back to none so later handler
    /// calls grant nothing.
    /// </summary>
    ads_type               AdType;



    private enum ads_type
    {
        none,
        buff_gold,
        buff_speed,
        buff_damage,
    }
    void Awake()
    {

    }
    // Use this for initialization
    void Start () {



        instance = this;

        MobileAds.Initialize(stId_And_App);

        // RewardBasedVideoAd.Instance is one shared object, so these handlers are attached once
        // here and every later LoadAd reuses them.
        RewardView = RewardBasedVideoAd.Instance;
        RewardView.OnAdClosed += HandleRewardBasedVideoClosed;
        RewardView.OnAdRewarded += HandleRewardBasedVideoRewarded;
        RewardView.OnAdCompleted += HandleRewardBasedVideoCompleted;

        RequestBannerAd();
        RequestInterstitialAd();
        RequestRewardviewAd();

        bannerView.Show();
    }

 
    //BANNER ADS-----------------------------------------------------------------------------
    public void RequestBannerAd()
    {
        string unitId = stId_And_Ban;
        // Each call builds a new BannerView, and the handler is attached to that new view after
        // LoadAd is called.
        bannerView              = new BannerView(unitId, AdSize.Banner, AdPosition.Top);
        AdRequest request       = new AdRequest.Builder().Build();
        bannerView.LoadAd(request);

        bannerView.OnAdLoaded += this.HandleBannerAdLoaded;


    }
    public void HandleBannerAdLoaded(object sender, EventArgs args)
    {

    }

    //보상형 광고----------------------------------------------------------------------------
    public void RequestRewardviewAd()
    {
 
        string unitId = stId_And_Rwd;

        AdRequest request       = new AdRequest.Builder().Build();
        RewardView.LoadAd(request, unitId);
    }

    public void ShowRewardviewAd()
    {

        // UIButton.current is the button whose click called this method; a name matching none of
        // the three leaves AdType unchanged.
        if (UIButton.current.name.Equals("Btn_Buff_Gold"))
        {
            AdType = ads_type.buff_gold;
        }
        else if (UIButton.current.name.Equals("Btn_Buff_Speed"))
        {
            AdType = ads_type.buff_speed;
        }
        else if (UIButton.current.name.Equals("Btn_Buff_Damage"))
        {
            AdType = ads_type.buff_damage;
        }
 
         
        FirebaseAnalytics.LogEvent("act_ad_request");

        if (RewardView.IsLoaded())
        {
            RewardView.Show();

        }
        else

        {
            // Starts loading a rewarded video for the next press, then falls back to an
            // interstitial; if that isn't loaded either, nothing is shown and AdType stays set.
            RequestRewardviewAd();
            interstitialAdshow();

            FirebaseAnalytics.LogEvent("err_reward_not_loaded");

        }

    }
    public void HandleRewardBasedVideoClosed(object sender, EventArgs args)
    {

        RequestRewardviewAd();

    }

    /// <summary>
    /// Both this and the completed handler call VideoAdReward; whichever runs first grants the buff
    /// and clears AdType, so the second call matches no case.
    /// </summary>
    public void HandleRewardBasedVideoRewarded(object sender, Reward args)
    {
        VideoAdReward();


    }

    public void HandleRewardBasedVideoCompleted(object sender, EventArgs args)
    {
        VideoAdReward();
    }

    void VideoAdReward()
    {
        switch (AdType)
        {
            case ads_type.buff_gold:

                StartCoroutine(UIManager.instance.CrtGold());

                break;

            case ads_type.buff_speed:

                StartCoroutine(UIManager.instance.CrtSpeed());

                break;

            case ads_type.buff_damage:

                StartCoroutine(UIManager.instance.CrtDamage());

                break;
        }
        AdType = ads_type.none;
    }
    //전면 광고--------------------------------------------------------------
    public void RequestInterstitialAd()
    {
 
        string unitId = stId_And_Int;
        // Releases the previous interstitial before a new one replaces it, since each
        // InterstitialAd can be shown only once.
        if (interstitialAd != null) interstitialAd.Destroy();
        interstitialAd = new InterstitialAd(unitId);

        AdRequest request = new AdRequest.Builder().Build();

        interstitialAd.LoadAd(request);
        interstitialAd.OnAdClosed += this.HandleinterstitialAdClosed;
    }

    public void interstitialAdshow()
    {

        if (interstitialAd.IsLoaded())
        {
            interstitialAd.Show();

        }
        else
        {
            RequestInterstitialAd();


            FirebaseAnalytics.LogEvent("err_ad_not_loaded");
        }





    }
    public void HandleinterstitialAdClosed(object sender, EventArgs args)
    {
        // Grants the buff still pending from the fallback in ShowRewardviewAd; when AdType is none
        // this does nothing, then a fresh interstitial is requested.
        VideoAdReward();

        RequestInterstitialAd();

    }



}
