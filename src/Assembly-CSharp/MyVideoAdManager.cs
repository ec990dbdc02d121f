using UnityEngine;

public class MyVideoAdManager : MonoBehaviour {
  // Flurry is the one video ad network of this game, so there is no other network to try
  public void ShowVideo_TryAnother(string failedNetwork) {
    Debug.Log("My VideoAd: no video network left to try after " + failedNetwork);
  }

  public void giveCoinsForPlayingVideo() {
    MyPlayerPrefsManager.saveCoin(MyPlayerPrefsManager.loadCoin() + MyGameConstants.COIN_WATCH_VIDEO);
  }
}
