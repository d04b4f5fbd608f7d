// Stand-in for the Google Mobile Ads plug-in: an ad loads when its unit id is not empty; shown, it writes
// a line, and a full-screen ad or video is used up and plays to its end at once.
using System;

namespace GoogleMobileAds.Api {

    public static class MobileAds {
        public static void Initialize(string appId) { RewardBasedVideoAd.Instance = new RewardBasedVideoAd(); }
    }

    public class AdRequest {
        public class Builder { public AdRequest Build() => new AdRequest(); }
    }

    public enum AdSize { Banner }

    public enum AdPosition { Top }

    public class Reward : EventArgs { }

    public class BannerView {
        readonly string stUnitId;
        public EventHandler<EventArgs> OnAdLoaded;
        public BannerView(string unitId, AdSize size, AdPosition position) { stUnitId = unitId; }
        /// <summary>
        /// Loading does nothing here and OnAdLoaded is never raised, while the real plug-in fetches
        /// an ad and raises OnAdLoaded on success.
        /// </summary>
        public void LoadAd(AdRequest request) { }
        public void Show() { Console.WriteLine("ads: banner shown " + stUnitId); }
    }

    public abstract class FullScreenAd {
        protected string stUnitId;
        bool blLoaded;
        public event EventHandler<EventArgs> OnAdClosed;
        protected void Load() { blLoaded = stUnitId != ""; }
        public bool IsLoaded() => blLoaded;
        protected void Play(string kind) { Console.WriteLine("ads: " + kind + " shown " + stUnitId); blLoaded = false; }
        protected void Close() { OnAdClosed?.Invoke(this, EventArgs.Empty); }
    }

    public class InterstitialAd : FullScreenAd {
        public InterstitialAd(string unitId) { stUnitId = unitId; }
        public void LoadAd(AdRequest request) { Load(); }
        public void Show() { Play("interstitial"); Close(); }
        public void Destroy() { }
    }

    public class RewardBasedVideoAd : FullScreenAd {
        public static RewardBasedVideoAd Instance { get; internal set; }
        public event EventHandler<Reward> OnAdRewarded;
        public event EventHandler<EventArgs> OnAdCompleted;
        public void LoadAd(AdRequest request, string unitId) { stUnitId = unitId; Load(); }
        /// <summary>
        /// Rewarded, completed and closed all fire at once here, unlike the real plug-in, where
        /// they follow the viewer.
        /// </summary>
        public void Show() { Play("rewarded video"); OnAdRewarded?.Invoke(this, new Reward()); OnAdCompleted?.Invoke(this, EventArgs.Empty); Close(); }
    }
}
