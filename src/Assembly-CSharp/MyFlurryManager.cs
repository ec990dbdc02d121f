using System;
using UnityEngine;

/// <summary>
/// Wraps the Flurry Android plugin for banner, interstitial and video spaces. When an ad fails, the
/// request goes back to the selector or the video manager with "flurry", so another network can be
/// tried.
/// </summary>
public class MyFlurryManager : MonoBehaviour {
  public GameObject AdNetworkSelectManager;
  public MyVideoAdManager VideoAdManager;
  private bool isBannerVisible = false;
  private bool isInterstitialVisible = false;
  

  /// <summary>
  /// Every handler added here is removed in OnDisable. These are static events, so any new handler
  /// needs both lines, or a disabled component keeps receiving calls.
  /// </summary>
  void OnEnable() {
    // set up all event handlers
    FlurryAndroidManager.adAvailableForSpaceEvent += adAvailableForSpaceEvent;
    FlurryAndroidManager.adNotAvailableForSpaceEvent += adNotAvailableForSpaceEvent;
    FlurryAndroidManager.onAdClosedEvent += onAdClosedEvent;
    FlurryAndroidManager.onApplicationExitEvent += onApplicationExitEvent;
    FlurryAndroidManager.onRenderFailedEvent += onRenderFailedEvent;
    FlurryAndroidManager.spaceDidFailToReceiveAdEvent += spaceDidFailToReceiveAdEvent;
    FlurryAndroidManager.spaceDidReceiveAdEvent += spaceDidReceiveAdEvent;
    FlurryAndroidManager.onAdClickedEvent += onAdClickedEvent;
    FlurryAndroidManager.onAdOpenedEvent += onAdOpenedEvent;
    FlurryAndroidManager.onVideoCompletedEvent += onVideoCompletedEvent;
  }

  void OnDisable() {
    // remove all event handlers
    FlurryAndroidManager.adAvailableForSpaceEvent -= adAvailableForSpaceEvent;
    FlurryAndroidManager.adNotAvailableForSpaceEvent -= adNotAvailableForSpaceEvent;
    FlurryAndroidManager.onAdClosedEvent -= onAdClosedEvent;
    FlurryAndroidManager.onApplicationExitEvent -= onApplicationExitEvent;
    FlurryAndroidManager.onRenderFailedEvent -= onRenderFailedEvent;
    FlurryAndroidManager.spaceDidFailToReceiveAdEvent -= spaceDidFailToReceiveAdEvent;
    FlurryAndroidManager.spaceDidReceiveAdEvent -= spaceDidReceiveAdEvent;
    FlurryAndroidManager.onAdClickedEvent -= onAdClickedEvent;
    FlurryAndroidManager.onAdOpenedEvent -= onAdOpenedEvent;
    FlurryAndroidManager.onVideoCompletedEvent -= onVideoCompletedEvent;
  }
  
  void Start () {
    // Start session
    FlurryAndroid.onStartSession(MyGameConstants.FLURRY_APP_API_KEY, true, false);
  }

  public void ShowBanner(MyBannerSizeEnum selectedBannerSize) {
    // Empty means no banner is wanted, so nothing is fetched.
    if ( selectedBannerSize == MyBannerSizeEnum.Empty ) {
      return;
    }

    // Cleared before the fetch so that the next spaceDidReceiveAdEvent for the banner displays it
    // once.
    isBannerVisible = false;
    FlurryAndroid.fetchAdsForSpace(MyGameConstants.FLURRY_ID_BANNER, FlurryAdPlacement.BannerTop);
  }

  public void ShowInterstitial() {
    isInterstitialVisible = false;
    FlurryAndroid.fetchAdsForSpace(MyGameConstants.FLURRY_ID_INTERSTITIAL, FlurryAdPlacement.FullScreen);
  }

  public void PlayVideo() {
    // Video has no visibility flag, so every received video ad is displayed.
    FlurryAndroid.fetchAdsForSpace(MyGameConstants.FLURRY_ID_VIDEO, FlurryAdPlacement.FullScreen);
  }

  public void DestroyBanner() {
    Debug.Log("My Flurry DestroyBanner");
    FlurryAndroid.removeAd(MyGameConstants.FLURRY_ID_BANNER);
  }
  #region Flurry Ad Events

  /// <summary>
  /// Called when an ad is available for a certain space.
  /// </summary>
  void adAvailableForSpaceEvent(string adSpace) {
    Debug.Log("My Flurry adAvailableForSpaceEvent: " + adSpace);
  }

  /// <summary>
  /// Called when no ad is available for a certain space.
  /// </summary>
  void adNotAvailableForSpaceEvent(string adSpace) {
    Debug.Log("My Flurry adNotAvailableForSpaceEvent: " + adSpace);
    // The space name is matched exactly against the constants. A space matching none of them is
    // only logged.
    if ( adSpace.Equals(MyGameConstants.FLURRY_ID_BANNER) ) {
      FlurryAndroid.removeAd(adSpace);
      AdNetworkSelectManager.GetComponent<MyAdNetworkSelectManager>().ShowBanner_TryAnother("flurry");
      isBannerVisible = false;
    }
    else if ( adSpace.Equals(MyGameConstants.FLURRY_ID_INTERSTITIAL) ) {
      FlurryAndroid.removeAd(adSpace);
      AdNetworkSelectManager.GetComponent<MyAdNetworkSelectManager>().ShowInterstitial_TryAnother("flurry");
      isInterstitialVisible = false;
    }
    else if ( adSpace.Equals(MyGameConstants.FLURRY_ID_VIDEO) ) {
      FlurryAndroid.removeAd(adSpace);
      VideoAdManager.ShowVideo_TryAnother("flurry");
    }
  }

  // fires when an ad could not be fetched. This can use a missing API key in your AndroidManifest.xml, etc. Check the adb logcat for more info
  void spaceDidFailToReceiveAdEvent(string adSpace) {
    Debug.Log("My Flurry spaceDidFailToReceiveAdEvent: " + adSpace);
    // Same fallback as adNotAvailableForSpaceEvent: remove the space, hand off to another network,
    // and reset the flag.
    if ( adSpace.Equals(MyGameConstants.FLURRY_ID_BANNER) ) {
      FlurryAndroid.removeAd(adSpace);
      AdNetworkSelectManager.GetComponent<MyAdNetworkSelectManager>().ShowBanner_TryAnother("flurry");
      isBannerVisible = false;
    }
    else if ( adSpace.Equals(MyGameConstants.FLURRY_ID_INTERSTITIAL) ) {
      FlurryAndroid.removeAd(adSpace);
      AdNetworkSelectManager.GetComponent<MyAdNetworkSelectManager>().ShowInterstitial_TryAnother("flurry");
      isInterstitialVisible = false;
    }
    else if ( adSpace.Equals(MyGameConstants.FLURRY_ID_VIDEO) ) {
      FlurryAndroid.removeAd(adSpace);
      VideoAdManager.ShowVideo_TryAnother("flurry");
    }
  }

  // fires when the ad is actually fetched and can be shown
  void spaceDidReceiveAdEvent(string adSpace) {
    Debug.Log("My Flurry spaceDidReceiveAdEvent: " + adSpace);
    if ( adSpace.Equals(MyGameConstants.FLURRY_ID_BANNER) ) {
      // Keeps a repeated receive event from displaying the banner again until ShowBanner clears
      // the flag.
      if ( !isBannerVisible ) {
        FlurryAndroid.displayAd(MyGameConstants.FLURRY_ID_BANNER, FlurryAdPlacement.BannerTop, 1000);
        isBannerVisible = true;
      }
    }
    else if ( adSpace.Equals(MyGameConstants.FLURRY_ID_INTERSTITIAL) ) {
      if ( !isInterstitialVisible ) {
        FlurryAndroid.displayAd(MyGameConstants.FLURRY_ID_INTERSTITIAL, FlurryAdPlacement.FullScreen, 1000);
        isInterstitialVisible = true;
      }
    }
    else if ( adSpace.Equals(MyGameConstants.FLURRY_ID_VIDEO) ) {
      FlurryAndroid.displayAd(MyGameConstants.FLURRY_ID_VIDEO, FlurryAdPlacement.FullScreen, 1000);
    }
  }

  void onVideoCompletedEvent(string adSpace) {
    // The ad is removed before the reward, and the coins are granted through VideoAdManager.
    FlurryAndroid.removeAd(adSpace);
    Debug.Log("My Flurry onVideoCompletedEvent: " + adSpace);
    VideoAdManager.giveCoinsForPlayingVideo();
  }

  /// <summary>
	/// This event is called when ad view is closed
	/// </summary>
  /// <param name="adSpace">Ad space.</param>
  void onAdClosedEvent(string adSpace) {
    Debug.Log("My Flurry onAdClosedEvent: " + adSpace);
    // Any closed space is removed. The visibility flags stay set until the next Show call clears
    // them.
    FlurryAndroid.removeAd(adSpace);
  }


  /// <summary>
  /// Called when an ad is closed and the app is about to return to the application. This is a good place to resume your app if it was paused when onRenderingStarted was called.
  /// </summary>
  void onApplicationExitEvent(string adSpace) {
    Debug.Log("My Flurry onApplicationExitEvent: " + adSpace);
  }


  void onRenderFailedEvent(string adSpace) {
    Debug.Log("My Flurry onRenderFailedEvent: " + adSpace);
  }

  /// <summary>
	/// This event is called when user clicks on ad view
	/// </summary>
  /// <param name="adSpace">Ad space.</param>
  void onAdClickedEvent(string adSpace) {
    Debug.Log("My Flurry onAdClickedEvent: " + adSpace);
  }

  /// <summary>
	/// This event is called when the ad view is shown on the device screen
	/// </summary>
  /// <param name="adSpace">Ad space.</param>
  void onAdOpenedEvent(string adSpace) {
    Debug.Log("My Flurry onAdOpenedEvent: " + adSpace);
  }
  #endregion
}
