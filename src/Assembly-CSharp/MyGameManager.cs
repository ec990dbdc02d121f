using UnityEngine;
using System.IO;

[RequireComponent(typeof(MyScreensLoader))]
public class MyGameManager : MonoBehaviour
{
  // Use this for initialization
  void Start()
  {
    // If player is new then give 1000 coins
    if (MyPlayerPrefsManager.loadZeroIfFirstTime() == 0) { // New player
      // The flag is set to 1 right after the grant, so the starting coins are given only once.
      MyPlayerPrefsManager.saveCoin(MyGameConstants.COIN_FIRST_TIME);
      MyPlayerPrefsManager.saveZeroIfFirstTime(1);
    }
    
    // Open the databases for writing
    MyGameConstants.DB_CONNECTION_STRING_FILE_QUESTION = "URI=file:" + Application.persistentDataPath + "/" + MyGameConstants.FILE_QUESTION_NAME;
    MyGameConstants.DB_CONNECTION_STRING_FILE_GAMESTATE = "URI=file:" + Application.persistentDataPath + "/" + MyGameConstants.FILE_GAMESTATE_NAME;
    MyGameConstants.DB_CONNECTION_STRING_FILE_HINT = "URI=file:" + Application.persistentDataPath + "/" + MyGameConstants.FILE_HINT_NAME;

    // Copy the question database which should overwrite any old data anyway
    CopyFile(MyGameConstants.FILE_QUESTION_NAME);
    // Only copy the game state and hint if there is no file
    CopyFileIfNoFile(MyGameConstants.FILE_GAMESTATE_NAME);
    CopyFileIfNoFile(MyGameConstants.FILE_HINT_NAME);

    // Set the language
    // If user has not selected a language then choose best language
    if (MyPlayerPrefsManager.loadLanguage().Equals(string.Empty)) {
      // Note that language names are same as the file name for each xlsx file
      string systemLanguage = Application.systemLanguage.ToString();
      Debug.Log(systemLanguage);
      
      // Declared outside the loop so it can be checked afterwards. A value equal to Length means
      // nothing matched.
      var chooseLanguage = 0;
      for (chooseLanguage = 0; chooseLanguage < MyGameConstants.AVAILABLE_LANGUAGES.Length; chooseLanguage++) {
        if ( systemLanguage.Equals( MyGameConstants.AVAILABLE_LANGUAGES[chooseLanguage] ) ) {
          Localization.language = MyGameConstants.AVAILABLE_LANGUAGES[chooseLanguage];
          MyPlayerPrefsManager.saveLanguage(MyGameConstants.AVAILABLE_LANGUAGES[chooseLanguage]);
          break;
        }
      }
      
      // The system language does not match with the languages supported by this game so default language is used (English)
      if (chooseLanguage >= MyGameConstants.AVAILABLE_LANGUAGES.Length) {
        Localization.language = MyGameConstants.DEFAULT_LANGUAGE;
        MyPlayerPrefsManager.saveLanguage(MyGameConstants.DEFAULT_LANGUAGE);
      }
    }

    // Needs a scene object named "GameManager" that carries MyScreensLoader.
    GameObject gameManager = GameObject.Find("GameManager");
    
    // Start at the SplashScreen
    MyScreensLoader screenLoader = gameManager.GetComponent<MyScreensLoader>();
    screenLoader.StartInterface();
  }
  
  public void CopyFileIfNoFile(string filename) {
    var dbPath = Application.persistentDataPath + "/" + filename;
    if(!File.Exists(dbPath)){
      // Read through WWW because on Android streamingAssetsPath is inside the APK and is not
      // reachable with File. The loop blocks until the load is done.
      WWW data = new WWW(Application.streamingAssetsPath + "/" + filename);
      while (!data.isDone) {}
      
      File.WriteAllBytes(dbPath, data.bytes);
    }
  }
  
  public void CopyFile(string filename) {
    var dbPath = Application.persistentDataPath + "/" + filename;
    WWW data = new WWW(Application.streamingAssetsPath + "/" + filename);
    while (!data.isDone) {}
    
    File.WriteAllBytes(dbPath, data.bytes);
  }
}
