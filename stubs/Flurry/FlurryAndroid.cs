// Stand-in for the Flurry Android plugin (an ad service): a fetch answers at once with spaceDidReceiveAdEvent
// (its ad is a blank), display and remove log. The manager's events are public delegates, so a caller can
// raise the others as the SDK would.
using System;
using UnityEngine;

public enum FlurryAdPlacement { BannerTop, FullScreen }

public static class FlurryAndroidManager {
  public static Action<string> adAvailableForSpaceEvent, adNotAvailableForSpaceEvent, onAdClosedEvent, onApplicationExitEvent, onRenderFailedEvent,
    spaceDidFailToReceiveAdEvent, spaceDidReceiveAdEvent, onAdClickedEvent, onAdOpenedEvent, onVideoCompletedEvent;
}

public static class FlurryAndroid {
  public static void onStartSession(string apiKey, bool initializeAds, bool enableTestAds) {
    Debug.Log("Flurry session started with " + apiKey);
  }

  public static void fetchAdsForSpace(string adSpace, FlurryAdPlacement adSize) {
    Debug.Log("Flurry fetchAdsForSpace " + adSpace);
    if (FlurryAndroidManager.spaceDidReceiveAdEvent != null) FlurryAndroidManager.spaceDidReceiveAdEvent(adSpace);
  }

  public static void displayAd(string adSpace, FlurryAdPlacement adSize, long timeout) {
    Debug.Log("Flurry displayAd " + adSpace);
  }

  public static void removeAd(string adSpace) {
    Debug.Log("Flurry removeAd " + adSpace);
  }
}
