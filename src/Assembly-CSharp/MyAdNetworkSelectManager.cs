using UnityEngine;

// Flurry is the one ad network of this game, so when it has no ad there is no other network to try
public class MyAdNetworkSelectManager : MonoBehaviour {
  public void ShowBanner_TryAnother(string failedNetwork) {
    Debug.Log("My AdNetworkSelect: no banner network left to try after " + failedNetwork);
  }

  public void ShowInterstitial_TryAnother(string failedNetwork) {
    Debug.Log("My AdNetworkSelect: no interstitial network left to try after " + failedNetwork);
  }
}
