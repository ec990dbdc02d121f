using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The scene is static state
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Starts the example's scene as the game starts on a device, and reads what it shows and logs
public static class MyTestGame {
  public static string Folder;
  public static StringWriter Log;

  // A new player on a new device, or (newPlayer false) the same player starting the game again
  public static void Start(bool newPlayer = true, string culture = "en-US") {
    if (newPlayer) {
      PlayerPrefs.DeleteAll();
      // Each new player gets a fresh folder. With newPlayer false the earlier Folder and
      // PlayerPrefs stay, so that call must follow a Start.
      Folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString(), "data");
    }
    CultureInfo.CurrentUICulture = new CultureInfo(culture);
    // The log is replaced on every Start, so Logged counts only lines written since the last one.
    Log = new StringWriter();
    Console.SetOut(Log);
    MyExample.Start(Folder);
  }

  public static void Solve(int category, int stage, int level) {
    MyDatabaseManager db = new MyDatabaseManager(MyGameConstants.DB_CONNECTION_STRING_FILE_GAMESTATE);
    db.ExecuteQuery("insert into SOLVEDLEVELS values (" + category + "," + stage + "," + level + ")").Close();
    db.CloseSqlConnection();
  }

  public static void Open(MyScreensEnum screen) {
    GameObject.Find("GameManager").GetComponent<MyScreensLoader>().OpenSpecificScreen(screen);
  }

  public static bool IsOpen(string screen) {
    // GameObject.Find skips inactive objects, so a hidden screen counts as closed.
    return GameObject.Find("/UI Root/Camera/" + screen) != null;
  }

  public static string Text(string path) {
    return GameObject.Find(path).GetComponent<UILabel>().text;
  }

  public static int Logged(string line) {
    // Trimming drops the carriage return and spaces, and only whole matching lines are counted.
    return Log.ToString().Split('\n').Count(logged => logged.Trim() == line);
  }
}
