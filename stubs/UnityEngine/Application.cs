// Stand-in for the Unity engine's Application, SystemLanguage, PlayerPrefs (kept in memory), Debug and Screen.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine {
  /// <summary>
  /// Only these eleven languages exist in this stub, while Unity's enum names many more.
  /// </summary>
  public enum SystemLanguage { Chinese, English, French, German, Indonesian, Italian, Japanese, Korean, Portuguese, Spanish, Unknown }

  public static class Application {
    private static string persistentFolder = Path.Combine(Path.GetTempPath(), "GuessTheLogoInternational");

    // The game's Assets folder, the first one found going up from the program's folder
    public static string dataPath = FindAssets(AppDomain.CurrentDomain.BaseDirectory);

    /// <summary>
    /// Unlike Unity's read-only property, this one can be set, and reading it creates the folder.
    /// </summary>
    public static string persistentDataPath {
      get { return Directory.CreateDirectory(persistentFolder).FullName; }
      set { persistentFolder = value; }
    }

    public static string streamingAssetsPath {
      get { return dataPath + "/StreamingAssets"; }
    }

    // The language of the current UI culture
    public static SystemLanguage systemLanguage {
      get {
        string language = CultureInfo.CurrentUICulture.EnglishName.Split(' ')[0];
        return Enum.IsDefined(typeof(SystemLanguage), language) ? (SystemLanguage)Enum.Parse(typeof(SystemLanguage), language) : SystemLanguage.Unknown;
      }
    }

    private static string FindAssets(string folder) {
      string assets = Path.Combine(folder, "Assets");
      return Directory.Exists(assets) ? assets : FindAssets(Path.GetDirectoryName(folder.TrimEnd('/')));
    }
  }

  public static class PlayerPrefs {
    private static readonly Dictionary<string, object> values = new Dictionary<string, object>();

    public static int GetInt(string key, int defaultValue) {
      object value;
      return values.TryGetValue(key, out value) && value is int ? (int)value : defaultValue;
    }

    public static string GetString(string key, string defaultValue) {
      object value;
      return values.TryGetValue(key, out value) && value is string ? (string)value : defaultValue;
    }

    public static void SetInt(string key, int value) {
      values[key] = value;
    }

    public static void SetString(string key, string value) {
      values[key] = value;
    }

    public static void DeleteAll() {
      values.Clear();
    }
  }

  public static class Debug {
    public static void Log(object message) {
      Console.WriteLine(message);
    }
  }

  // The size of the screen that the game is shown on
  public static class Screen {
    /// <summary>
    /// These values are fixed here, unlike Unity, where they follow the real window.
    /// </summary>
    public static int width = 480;
    public static int height = 800;
  }
}
