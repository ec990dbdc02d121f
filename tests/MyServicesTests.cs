using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Net;
using UnityEngine;
using Xunit;

public class MyServicesTests {
  [Fact]
  public void HintDialogShowsItsHintAndAnswersOncePerOpening() {
    MyTestGame.Start();
    MyTestGame.Open(MyScreensEnum.HintDialogBox);
    MyHintDialogBoxManager dialog = GameObject.Find("HintDialogBox").GetComponent<MyHintDialogBoxManager>();
    List<bool> answers = new List<bool>();
    // Every bool the dialog hands to its delegate is appended to answers, so the list shows how
    // many answers each opening gave.
    dialog.dialogBoxDelegate = answers.Add;
    dialog.HintType = MyHintEnum.HINT_SHOW_LETTER;
    dialog.TitleText = "Show a letter";
    // HINT_SHOW_LETTER enables only the show-letter icon of the three.
    Assert.Equal(new[] { false, true, false }, new[] { dialog.SolveHintIcon.enabled, dialog.ShowLetterHintIcon.enabled, dialog.RemoveLetterHintIcon.enabled });
    Assert.Equal("Show a letter", MyTestGame.Text("HintDialogBox/UILabelTitle"));

    MyExample.Click("OkButton");
    // The second click is sent straight to the button, because after the first click the dialog is
    // no longer open. answers still holding a single true shows one answer per opening.
    dialog.OkButton.SendMessage("OnClick");
    Assert.Equal(new[] { true }, answers);
    Assert.Equal(1, MyTestGame.Logged("AudioSource plays click"));
    Assert.True(MyTestGame.IsOpen("ChooseCategoryScreen"));

    // Reopening the dialog allows a new answer, and Cancel gives false.
    MyTestGame.Open(MyScreensEnum.HintDialogBox);
    MyExample.Click("CancelButton");
    Assert.Equal(new[] { true, false }, answers);
    Assert.True(MyTestGame.IsOpen("ChooseCategoryScreen"));
  }

  [Fact]
  public void FacebookShareLogsInPostsTheFeedAndGivesTheCoinsOnce() {
    MyTestGame.Start();
    // Clearing both flags makes the share click go through Init and Login before posting the feed.
    FB.IsInitialized = FB.IsLoggedIn = false;
    MyExample.Click("FacebookAppShareButton");
    Assert.True(FB.IsInitialized && FB.IsLoggedIn);
    Assert.Equal(MyGameConstants.APP_WEB_URL, FB.Sent["link"]);
    Assert.Equal("Guess the logos of brands from around the world!", FB.Sent["linkDescription"]);
    // The first share adds 250 coins to the starting 1000, updates the top bar label and sets
    // IfSharedAppUsingFacebook. A second share leaves the coins at 1250.
    Assert.Equal(1250, MyPlayerPrefsManager.loadCoin());
    Assert.Equal("1250", MyTestGame.Text("/UI Root/Camera/ChooseCategoryScreen/CoinLabel"));
    Assert.Equal(1, PlayerPrefs.GetInt("IfSharedAppUsingFacebook", 0));

    MyExample.Click("FacebookAppShareButton");
    Assert.Equal(1250, MyPlayerPrefsManager.loadCoin());
  }

  [Fact]
  public void FacebookScreenshotPostsAPngOfTheScreen() {
    MyTestGame.Start();
    FB.IsInitialized = FB.IsLoggedIn = true;
    GameObject.Find("GameManager").GetComponent<MyFacebookManager>().FacebookAppShareScreenshot();
    Assert.Equal("me/photos", FB.Sent["query"]);
    using (Image png = Image.FromStream(new MemoryStream((byte[])((WWWForm)FB.Sent["form"]).fields["image"]))) {
      Assert.Equal(ImageFormat.Png.Guid, png.RawFormat.Guid);
      Assert.Equal(new Size(UnityEngine.Screen.width, UnityEngine.Screen.height), png.Size);
    }
  }

  [Fact]
  public void FlurryStartsTheSessionAndDisplaysAFetchedAdOnce() {
    MyTestGame.Start();
    MyFlurryManager flurry = GameObject.Find("GameManager").GetComponent<MyFlurryManager>();
    Assert.Equal(1, MyTestGame.Logged("Flurry session started with " + MyGameConstants.FLURRY_APP_API_KEY));
    // Empty asks for no banner, so no fetch is logged.
    flurry.ShowBanner(MyBannerSizeEnum.Empty);
    Assert.Equal(0, MyTestGame.Logged("Flurry fetchAdsForSpace " + MyGameConstants.FLURRY_ID_BANNER));

    flurry.ShowBanner(MyBannerSizeEnum.Banner);
    flurry.ShowInterstitial();
    FlurryAndroidManager.spaceDidReceiveAdEvent(MyGameConstants.FLURRY_ID_BANNER);
    FlurryAndroidManager.spaceDidReceiveAdEvent(MyGameConstants.FLURRY_ID_INTERSTITIAL);
    Assert.Equal(1, MyTestGame.Logged("Flurry displayAd " + MyGameConstants.FLURRY_ID_BANNER));
    Assert.Equal(1, MyTestGame.Logged("Flurry displayAd " + MyGameConstants.FLURRY_ID_INTERSTITIAL));

    flurry.PlayVideo();
    // Completing a video adds COIN_WATCH_VIDEO to the starting 1000 coins.
    FlurryAndroidManager.onVideoCompletedEvent(MyGameConstants.FLURRY_ID_VIDEO);
    Assert.Equal(1000 + MyGameConstants.COIN_WATCH_VIDEO, MyPlayerPrefsManager.loadCoin());
    flurry.DestroyBanner();
    FlurryAndroidManager.onAdClosedEvent(MyGameConstants.FLURRY_ID_INTERSTITIAL);
    Assert.Equal(1, MyTestGame.Logged("Flurry removeAd " + MyGameConstants.FLURRY_ID_BANNER));
    Assert.Equal(1, MyTestGame.Logged("Flurry removeAd " + MyGameConstants.FLURRY_ID_INTERSTITIAL));
  }

  [Fact]
  public void FlurryRemovesAnAdItHasNotAndHandsItOn() {
    MyTestGame.Start();
    // A failure on each ad space removes that space's ad and passes "flurry" to the matching
    // TryAnother method, which logs that no network is left.
    FlurryAndroidManager.adNotAvailableForSpaceEvent(MyGameConstants.FLURRY_ID_BANNER);
    FlurryAndroidManager.spaceDidFailToReceiveAdEvent(MyGameConstants.FLURRY_ID_INTERSTITIAL);
    FlurryAndroidManager.adNotAvailableForSpaceEvent(MyGameConstants.FLURRY_ID_VIDEO);
    Assert.Equal(1, MyTestGame.Logged("Flurry removeAd " + MyGameConstants.FLURRY_ID_BANNER));
    Assert.Equal(1, MyTestGame.Logged("Flurry removeAd " + MyGameConstants.FLURRY_ID_INTERSTITIAL));
    Assert.Equal(1, MyTestGame.Logged("Flurry removeAd " + MyGameConstants.FLURRY_ID_VIDEO));
    Assert.Equal(1, MyTestGame.Logged("My AdNetworkSelect: no banner network left to try after flurry"));
    Assert.Equal(1, MyTestGame.Logged("My AdNetworkSelect: no interstitial network left to try after flurry"));
    Assert.Equal(1, MyTestGame.Logged("My VideoAd: no video network left to try after flurry"));
  }

  [Fact]
  public void InAppAdButtonDownloadsItsIconOnceThenUsesTheCacheCachesNoFailureAndRefusesPathsOutside() {
    MyTestGame.Start();
    // The served folder sits beside the game's folder, so a path that climbs out of the game
    // folder could reach it.
    string served = Path.Combine(MyTestGame.Folder, "..", "served");
    Directory.CreateDirectory(served + "/icons");
    byte[] icon = new Texture2D(3, 2, TextureFormat.RGB24, false).EncodeToPNG();
    File.WriteAllBytes(served + "/icons/app.png", icon);
    File.WriteAllBytes(served + "/x.png", icon);
    // The proxy sends the game's http requests to the local server, which looks up icons under its
    // icons folder.
    WebRequest.DefaultWebProxy = new DratavanServer(served).Proxy;
    MyInAppAdButtonManager button = GameObject.Find("InAppAdButton").GetComponent<MyInAppAdButtonManager>();
    UITexture shown = GameObject.Find("InAppAdButton/Icon").GetComponent<UITexture>();
    button.appOrder = "1";
    button.appName = "Other App";
    button.appDescription = "Another game";
    Assert.Equal(new[] { "1", "Other App", "Another game" }, new[] { MyTestGame.Text("InAppAdButton/Order"), MyTestGame.Text("InAppAdButton/Name"), MyTestGame.Text("InAppAdButton/Description") });

    button.appIcon = "app.png";
    Assert.Equal(3, shown.mainTexture.width);
    // The first set downloads the 3x2 icon, shows it, and caches the same bytes in the game's
    // folder under the icon's name.
    Assert.Equal(icon, File.ReadAllBytes(Path.Combine(MyTestGame.Folder, "app.png")));

    File.Delete(served + "/icons/app.png");
    shown.mainTexture = null;
    // With the server copy deleted, the icon still appears, so it comes from the cache.
    button.appIcon = "app.png";
    Assert.Equal(2, shown.mainTexture.height);

    // A failed download shows nothing and leaves no cache, so the icon comes once the server has it
    shown.mainTexture = null;
    // new.png is not on the server yet, so nothing is shown and nothing is cached. After it is
    // served, the next set shows it.
    button.appIcon = "new.png";
    Assert.Null(shown.mainTexture);
    File.WriteAllBytes(served + "/icons/new.png", icon);
    button.appIcon = "new.png";
    Assert.Equal(3, shown.mainTexture.width);

    shown.mainTexture = null;
    // The server does have x.png at the place "../x.png" points to, yet nothing is shown and no
    // file is written outside the game folder.
    button.appIcon = "../x.png";
    Assert.Null(shown.mainTexture);
    Assert.False(File.Exists(Path.Combine(MyTestGame.Folder, "../x.png")));
  }
}
