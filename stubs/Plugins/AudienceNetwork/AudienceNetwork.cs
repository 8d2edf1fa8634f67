// Stand-in for Facebook Audience Network ads (namespace AudienceNetwork): InterstitialAd, RewardedVideoAd.
// An ad loads at once: LoadAd calls the DidLoad delegate before it returns. Show reports the ad seen to the
// end: an interstitial logs its impression; a rewarded video logs its impression and completes. After Show the ad must be loaded again. Nothing is shown.
using UnityEngine;

namespace AudienceNetwork
{
	public delegate void FBInterstitialAdBridgeCallback();
	public delegate void FBInterstitialAdBridgeErrorCallback(string error);
	public delegate void FBRewardedVideoAdBridgeCallback();
	public delegate void FBRewardedVideoAdBridgeErrorCallback(string error);

	public class InterstitialAd
	{
		bool loaded;

		public FBInterstitialAdBridgeCallback InterstitialAdDidLoad;
		public FBInterstitialAdBridgeErrorCallback InterstitialAdDidFailWithError;
		public FBInterstitialAdBridgeCallback InterstitialAdWillLogImpression;
		public FBInterstitialAdBridgeCallback InterstitialAdDidClick;

		public InterstitialAd(string placementId) { }

		public void Register(GameObject gameObject) { }

		public void LoadAd()
		{
			loaded = true;
			if (InterstitialAdDidLoad != null) InterstitialAdDidLoad();
		}

		public bool Show()
		{
			if (!loaded) return false;
			loaded = false;
			if (InterstitialAdWillLogImpression != null) InterstitialAdWillLogImpression();
			return true;
		}
	}

	public class RewardedVideoAd
	{
		bool loaded;

		public FBRewardedVideoAdBridgeCallback RewardedVideoAdDidLoad;
		public FBRewardedVideoAdBridgeErrorCallback RewardedVideoAdDidFailWithError;
		public FBRewardedVideoAdBridgeCallback RewardedVideoAdWillLogImpression;
		public FBRewardedVideoAdBridgeCallback RewardedVideoAdDidClick;
		public FBRewardedVideoAdBridgeCallback RewardedVideoAdComplete;

		public RewardedVideoAd(string placementId) { }

		public void Register(GameObject gameObject) { }

		public void LoadAd()
		{
			loaded = true;
			if (RewardedVideoAdDidLoad != null) RewardedVideoAdDidLoad();
		}

		public bool Show()
		{
			if (!loaded) return false;
			loaded = false;
			if (RewardedVideoAdWillLogImpression != null) RewardedVideoAdWillLogImpression();
			if (RewardedVideoAdComplete != null) RewardedVideoAdComplete();
			return true;
		}
	}
}
