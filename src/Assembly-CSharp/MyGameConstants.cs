using UnityEngine;

/// <summary>
/// Static game configuration: ad ids, store items, coin amounts, URLs, fonts and languages.
/// </summary>
public class MyGameConstants {
  // The bundle name of this android class file
  public const string APP_BUNDLE_NAME = @"com.dratavan.guessthelogointernational";

  // Define how many ads the user can play per day
  public const int MAX_VIDEO_PLAY_PER_DAY = 5;

  // Video Ad Platform
  public const string VUNGLE_APP_ID = @"YOUR_VUNGLE_APP_ID";
  
  
  // Flurry
  public const string FLURRY_APP_API_KEY = @"YOUR_FLURRY_API_KEY";
  // Used throughout the scripts
  public const string FLURRY_ID_BANNER = @"Guess the Logo International - Banner";
  /// <summary>
  /// MyFlurryManager routes events by exact Equals against these names, so each must be distinct.
  /// </summary>
  public const string FLURRY_ID_INTERSTITIAL = @"Guess the Logo International - Interstitial";
  public const string FLURRY_ID_VIDEO = @"Guess the Logo International - Video";


  // InMobi
  public const string INMOBI_ID = @"YOUR_INMOBI_ID";

  // AdMob
  public const string ADMOB_ID_BANNER_ANDROID = @"YOUR_ADMOB_BANNER_ID";
  public const string ADMOB_ID_INTERSTITIAL_ANDROID = @"YOUR_ADMOB_INTERSTITIAL_ID";
  // Used to test on a mobile device
  public const string ADMOB_TEST_DEVICE = @"YOUR_TEST_DEVICE_ID";
  // Controls the number of screens that the interstitial ad stays concealed
  public const int ADMOB_NUMBER_SCREENS_FOR_INTERSTITIAL = 70;

  // In App Ads Function - START


  public const string AD_NETWORK_SELECT_URL = @"http://dratavan.example/select_ad_network_v2.php";
  public const string IN_APP_AD_URL = @"http://dratavan.example/in_app_ad.php";
  public const string IN_APP_AD_PLATFORM = @"1";
  // In App Ads Function - END
  
  // ADCOLONY
  public const string ADCOLONY_CLIENT_OPTIONS = @"version:1.00,store:google";
  public const string ADCOLONY_APPID = @"YOUR_ADCOLONY_APP_ID";
  public const string ADCOLONY_ZONEID = @"YOUR_ADCOLONY_ZONE_ID";
  
  // GOOGLE PLAY SERVICE CONSTANTS
  public const string GOOGLE_PLAY_SECRET = @"YOUR_GOOGLE_PLAY_PUBLIC_KEY";


  // Used to buy coins with google play
  public const string COIN_PACK1_ID = @"coinpack1";
  /// <summary>
  /// The amounts and prices are static rather than const, so other code can reassign them at
  /// runtime. The ids are fixed.
  /// </summary>
  public static int COIN_PACK1_COIN_AMOUNT = 1000;
  public static string COIN_PACK1_DEFAULT_PRICE = @"$0.99";
  public const string COIN_PACK2_ID = @"coinpack2";
  public static int COIN_PACK2_COIN_AMOUNT = 2500;
  public static string COIN_PACK2_DEFAULT_PRICE = @"$1.99";
  public const string COIN_PACK3_ID = @"coinpack3";
  public static int COIN_PACK3_COIN_AMOUNT = 7500;
  public static string COIN_PACK3_DEFAULT_PRICE = @"$4.99";
  public const string COIN_PACK4_ID = @"coinpack4";
  public static int COIN_PACK4_COIN_AMOUNT = 20000;
  public static string COIN_PACK4_DEFAULT_PRICE = @"$9.99";
  public const string COIN_PACK5_ID = @"coinpack5";
  public static int COIN_PACK5_COIN_AMOUNT = 50000;
  public static string COIN_PACK5_DEFAULT_PRICE = @"$19.99";

  /// <summary>
  /// COIN_FIRST_TIME is saved as the starting balance by MyGameManager. COIN_FACEBOOK_APP_SHARE is
  /// added to the balance by MyFacebookManager.
  /// </summary>
  public const int COIN_FIRST_TIME = 1000;
  public const int COIN_FREE_PER_DAY = 30;
  public const int COIN_SOLVE_LEVEL = 30;
  public const int COIN_SOLVE_STAGE = 100;
  public const int COIN_SOLVE_CATEGORY = 100;
  public const int COIN_HINT_SHOW_LETTER = 200;
  public const int COIN_HINT_REMOVE_LETTER = 50;
  public const int COIN_HINT_SOLVE_QUESTION = 300;
  public const int COIN_FACEBOOK_APP_SHARE = 250;
  public const int COIN_FACEBOOK_LIKE_US = 250;
  public const int COIN_RATE_APP = 250;
  public const int COIN_WATCH_VIDEO = 30;
  
  // Internet Constants
  public const string APP_MARKET_URL = @"market://details?id=com.dratavan.guessthelogointernational";
  public const string APP_WEB_URL = @"http://play.google.com/store/apps/details?id=com.dratavan.guessthelogointernational";

  // Company Constants
  public const string COMPANY_NAME = @"DrataVan";
  public const string COMPANY_URL = @"www.dratavan.example";
  public const string WEBSITE_URL = @"market://search?q=pub:DrataVan";
  public const string FACEBOOK_PAGE_URL = @"http://www.facebook.com/dratavan";
  public const string FACEBOOK_MARKET_URL = @"fb://page/000000000000000";

  // Override constants
  public const bool USE_CHOOSE_CATEGORY = true;
  public const bool USE_CHOOSE_STAGE = true;
  public const bool USE_CHOOSE_LEVEL = true;
  public const bool USE_IMAGE_IN_LEVEL_BUTTON = true;

  // Override language constants
  public const bool ONLY_USE_DEFAULT_LANGUAGE = false;
  /// <summary>
  /// Used by MyGameManager when the system language matches no entry in AVAILABLE_LANGUAGES.
  /// </summary>
  public const string DEFAULT_LANGUAGE = @"English";
  // If support korean then use fonts that also supports korean
  public const bool SUPPORT_KOREAN = false;

  /// <summary>
  /// Maps a category id to a localized country name.
  /// </summary>
  public static string GetCategoryName(int categoryId) {
    switch (categoryId) {
      case 1: // US
        return Localization.Get("CountryWorldUSA");
      case 2: // UK
        return Localization.Get("CountryUK");
      case 3: // Spain
        return Localization.Get("CountrySpain");
      case 4: // Philippines
        return Localization.Get("CountryPhilippines");
      case 5: // Indonesia
        return Localization.Get("CountryIndonesia");
      case 6: // India
        return Localization.Get("CountryIndia");
      case 7: // France
        return Localization.Get("CountryFrance");
      case 8: // Singapore
        return Localization.Get("CountrySingapore");
      // Any id outside 1–8, including 0 and negatives, returns the same key as id 1.
      default: // World/USA
        return Localization.Get("CountryWorldUSA");
    }
  }

  // START - Unique prefix to each scene object ID prefix
  // System requires unique ID for each gameobject, the prefix makes sure all scene object IDs are unique
  
  public const int PREFIX_ANSWER_ID = 1000;
  /// <summary>
  /// The prefixes are spaced 1000 apart. An id built as prefix plus index, for example 2000 + 5 =
  /// 2005, stays clear of the next group only while the index is below 1000.
  /// </summary>
  public const int PREFIX_OPTION_ID = 2000;
  public const int PREFIX_OPTION_BACK_ID = 3000;
  public const int PREFIX_ANSWER_BLANK_SPACE_ID = 4000;
  public const int PREFIX_STAGE_BUTTON_ID = 5000;
  public const int PREFIX_LEVEL_BUTTON_ID = 6000;
  public const int PREFIX_IP_APP_AD_ID = 7000; 
  // END - Unique prefix to each scene object ID prefix

  public const string LOCAL_YOLSE = @"YOUR_LOCAL_SECRET";

  // Font and Language Constants - START
  public static string FILE_QUESTION_NAME = @"libquest.dll";
  public static string FILE_GAMESTATE_NAME = @"libgamestate.dll";
  public static string FILE_HINT_NAME = @"libhint.dll";
  /// <summary>
  /// Null until MyGameManager.Start assigns them, so they must not be read before that.
  /// </summary>
  public static string DB_CONNECTION_STRING_FILE_QUESTION;
  public static string DB_CONNECTION_STRING_FILE_GAMESTATE;
  public static string DB_CONNECTION_STRING_FILE_HINT;

  // Since this game was originated from the Korean Language, there are many graphics that does not have enough space
  // to display the latin script in that graphics/UIButton
  // So these attributes are used to change all of these inappropriate graphics into fonts that can display both latin and korean
  // When Only Latin (UK, US, SPAIN language is selected) the font should be changed to display all the latin script that source language does not support
  
  // These are the fonts that are used to support Korean (Uses the Korean Script fonts)
  // _KOREAN
  public static string FONT_TITLE_KOREAN = @"Fonts/Americano_bold_korean";
  public static string FONT_MESSAGE_KOREAN = @"Fonts/HMKMG";
  public static string FONT_OTHER_KOREAN = @"Fonts/Americano_bold_korean";
  // Korean requires more space for the 0 and 1 so need to increment them up so that there is enough space
  public static float FONT_TITLE_KOREAN_Y_CHANGE = 2f;
  public static float FONT_MESSAGE_KOREAN_Y_CHANGE = 2f;
  public static float FONT_OTHER_KOREAN_Y_CHANGE = 2f;
  
  
  // These are the fonts that are used to support Latin (Uses the Latin Script fonts)
  // _LATIN
  public static string FONT_TITLE_LATIN = @"Fonts/Cabin-Bold-TTF"; // Original Font - BIP
  public static string FONT_MESSAGE_LATIN = @"Fonts/MICROSS"; // Original Font - Microsoft Sans Serif
  public static string FONT_OTHER_LATIN = @"Fonts/Broadway_latin"; // Original Font - Americano_bold_korean

  // This contains what actual languages are supported in this game in string value
  public static string[] AVAILABLE_LANGUAGES = {"English", "Spanish"}; // These are language names of .xlsx files
  // Font and Language Constants - END
}
