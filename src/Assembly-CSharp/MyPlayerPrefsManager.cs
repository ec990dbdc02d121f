/*
 * Static accessors that keep the player's coins, first-run flag, language and chosen category,
 * stage and level in PlayerPrefs under fixed keys. Each load returns its default when the key was
 * never saved.
 */
using UnityEngine;

public class MyPlayerPrefsManager {
  public static int loadCoin() {
    return PlayerPrefs.GetInt("Coin", 0);
  }

  public static void saveCoin(int coin) {
    PlayerPrefs.SetInt("Coin", coin);
  }

  // Zero until the player has been given the coins of a new player
  public static int loadZeroIfFirstTime() {
    return PlayerPrefs.GetInt("ZeroIfFirstTime", 0);
  }

  public static void saveZeroIfFirstTime(int value) {
    PlayerPrefs.SetInt("ZeroIfFirstTime", value);
  }

  // Kept under the key that Localization reads the chosen language from
  public static string loadLanguage() {
    return PlayerPrefs.GetString("Language", string.Empty);
  }

  public static void saveLanguage(string language) {
    PlayerPrefs.SetString("Language", language);
  }

  public static int loadCategoryToPlay() {
    // Category and stage default to 1, so the first ones are chosen before any save, while coins
    // and the first-time flag default to 0.
    return PlayerPrefs.GetInt("CategoryToPlay", 1);
  }

  public static void saveCategoryToPlay(int category) {
    PlayerPrefs.SetInt("CategoryToPlay", category);
  }

  public static int loadStageToPlay() {
    return PlayerPrefs.GetInt("StageToPlay", 1);
  }

  public static void saveStageToPlay(int stage) {
    PlayerPrefs.SetInt("StageToPlay", stage);
  }

  public static void saveLevelToPlay(int level) {
    PlayerPrefs.SetInt("LevelToPlay", level);
  }

  public static void saveIfSharedAppUsingFacebook(int shared) {
    PlayerPrefs.SetInt("IfSharedAppUsingFacebook", shared);
  }
}
