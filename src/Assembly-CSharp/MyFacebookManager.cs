/*
 * Shares the app on Facebook and rewards the player with coins, or posts a screenshot to the
 * player's photos. The public entry points check the SDK state and enter a callback chain: FB.Init
 * calls FacebookLogin when it finishes, FB.Login calls the FBResult overload of FacebookFeed, and
 * that forwards to the parameterless FacebookFeed. FacebookFeed opens the feed dialog, adds
 * COIN_FACEBOOK_APP_SHARE to the saved coins, refreshes the top-bar label, saves the shared flag
 * and disables the share button.
 */
using UnityEngine;
using System.Collections;

public class MyFacebookManager : MonoBehaviour {
  public UILabel TopBarCoinLabel;
  public UIButton FacebookAppShareButton;

  public void FacebookAppShareForCoins() {
    Debug.Log("Facebook. FacebookAppShareForCoins");
    if ( !FB.IsInitialized ) {
      Debug.Log("Facebook. if (!FB.IsInitialized)");
      FacebookInitialize();
    }
    else if ( !FB.IsLoggedIn ) {
      Debug.Log("Facebook. if (!FB.IsLoggedIn)");
      FacebookLogin();
    }
    else {
      Debug.Log("Facebook. if (is Initialized and Logged)");
      FacebookFeed();
    }
  }

  /// <summary>
  /// Only the branch that is already logged in posts a screenshot. The other branches run the same
  /// initialize-then-login chain as FacebookAppShareForCoins, and that chain ends in FacebookFeed.
  /// </summary>
  public void FacebookAppShareScreenshot() {
    Debug.Log("Facebook. FacebookAppShareForCoins");
    if ( !FB.IsInitialized ) {
      Debug.Log("Facebook. if (!FB.IsInitialized)");
      FacebookInitialize();
    }
    else if ( !FB.IsLoggedIn ) {
      Debug.Log("Facebook. if (!FB.IsLoggedIn)");
      FacebookLogin();
    }
    else {
      Debug.Log("Facebook. if (is Initialized and Logged)");
      StartCoroutine(TakeScreenshot());
    }
  }

  private void FacebookInitialize() {
    Debug.Log("Facebook. FacebookInitialize()");
    // FacebookLogin is the callback for a finished init, so login follows without a second tap.
    // OnHideUnity only logs.
    FB.Init(FacebookLogin, OnHideUnity);
  }

  private void FacebookLogin() {
    Debug.Log("Facebook. FacebookLogin()");
    // The FBResult overload is the callback because the delegate needs a result parameter. That
    // result is not inspected.
    FB.Login("email", FacebookFeed);
  }
  
  private void FacebookFeed() {
    Debug.Log("Facebook. FacebookFeed()");
    FB.Feed( link: MyGameConstants.APP_WEB_URL,
             linkName: MyGameConstants.COMPANY_NAME,
             linkCaption: MyGameConstants.COMPANY_URL,
             linkDescription: Localization.Get("AppDescription"), callback: GiveCoinsForFacebookAppShare);

    // Give the user the coins
    int currentCoin = MyPlayerPrefsManager.loadCoin();
    // Coins are added as soon as FB.Feed is called, without waiting for its callback. For example,
    // 500 saved coins become 750.
    MyPlayerPrefsManager.saveCoin(currentCoin + MyGameConstants.COIN_FACEBOOK_APP_SHARE);
    
    // Update the coin label if it is available
    if ( TopBarCoinLabel != null && TopBarCoinLabel.enabled == true) {
      // The label updates only when it is assigned and enabled. The button below has no null
      // check, so it must be assigned.
      TopBarCoinLabel.text = (currentCoin + MyGameConstants.COIN_FACEBOOK_APP_SHARE).ToString();
    }

    // Save that the user has used facebook to share about this app so that the the Facebook share button will never appear again
    MyPlayerPrefsManager.saveIfSharedAppUsingFacebook( 1 );

    FacebookAppShareButton.isEnabled = false;
  }

  private void FacebookFeed(FBResult result) {
    FacebookFeed();
  }

  private void GiveCoinsForFacebookAppShare(FBResult response) {
  }

  private void OnHideUnity(bool isGameShown) {
    Debug.Log("Facebook. OnHideUnity(bool isGameShown) isGameShown=" + isGameShown);
  }

  public void FacebookTakeScreenshot() {
    StartCoroutine(TakeScreenshot());
  }

  private IEnumerator TakeScreenshot() {
    // ReadPixels needs the frame to be finished rendering, so the coroutine waits for the end of
    // the frame first.
    yield return new WaitForEndOfFrame();
     
    var width = Screen.width;
    var height = Screen.height;
    // RGB24 drops alpha, and false disables mipmaps. The texture covers the full screen.
    var tex = new Texture2D(width, height, TextureFormat.RGB24, false);
    // Read screen contents into the texture
    tex.ReadPixels(new Rect(0, 0, width, height), 0, 0);
    tex.Apply();
     
    byte[] screenshot = tex.EncodeToPNG();

    var wwwForm = new WWWForm();
    // The PNG bytes are sent as a multipart file field named "image".
    wwwForm.AddBinaryData("image", screenshot, "InteractiveConsole.png");
    wwwForm.AddField("message", "herp derp.  I did a thing!  Did I do this right?");
     
    // The form is posted to the logged-in user's photos. The callback does nothing with the
    // result.
    FB.API("me/photos", Facebook.HttpMethod.POST, TakeScreenshotCallback, wwwForm);
  }

  void TakeScreenshotCallback(FBResult result) {
  }
}
