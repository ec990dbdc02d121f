// Stand-in for NGUI's Localization: the chosen language's "key = value" file from Assets/Resources; the
// choice is kept in PlayerPrefs under "Language" and read from there when nothing has chosen one yet.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;

public static class Localization {
  private static string current;
  private static Dictionary<string, string> values;

  public static string language {
    get {
      if (current == null) language = PlayerPrefs.GetString("Language", "English");
      return current;
    }
    set {
      values = File.ReadAllLines(Application.dataPath + "/Resources/" + value + ".txt").Select(line => line.Split(new[] { '=' }, 2))
        .Where(pair => pair.Length == 2).ToDictionary(pair => pair[0].Trim(), pair => pair[1].Trim());
      current = value;
      PlayerPrefs.SetString("Language", value);
    }
  }

  // The text of the key in the current language, or the key itself when the language lacks it
  public static string Get(string key) {
    string text;
    return language != null && values.TryGetValue(key, out text) ? text : key;
  }
}
