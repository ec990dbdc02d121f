/*
 * Fills one in-app ad button from string properties. The order, name and description setters write
 * to the first, second and third child UILabel. The icon setter starts a coroutine that loads the
 * icon from a cache file in persistentDataPath. If no cache exists, it downloads the icon, shows
 * it and saves the bytes as the cache.
 */
using UnityEngine;
using System.Collections;
using System.IO;

public class MyInAppAdButtonManager : MonoBehaviour {
  private string _order;
  private string _icon;
  private string _name;
  private string _description;
  private string _url;

  public string appOrder {
    get {
      return _order;
    }
    set {
      _order = value;
      // Child labels are taken in hierarchy order, so the button needs at least three UILabels in
      // that order.
      gameObject.GetComponentsInChildren<UILabel>()[0].text = _order;
    }
  }
  
  public string appIcon {
    get {
      return _icon;
    }
    set {
      _icon = value;
      // Every assignment starts a separate load coroutine.
      StartCoroutine ( ChangeIcon() );
    }
  }

  public string appName {
    get {
      return _name;
    }
    set {
      _name = value;
      gameObject.GetComponentsInChildren<UILabel>()[1].text = _name;
    }
  }

  public string appDescription {
    get {
      return _description;
    }
    set {
      _description = value;
      gameObject.GetComponentsInChildren<UILabel>()[2].text = _description;
    }
  }

  public string appURL {
    get {
      return _url;
    }
    set {
      _url = value;
    }
  }

  // Retrieves and changes the icon image by downloading from the server
  IEnumerator ChangeIcon() {
    // Get icon URL
    string localFilePath = Application.persistentDataPath + "/" + _icon;
    // Icon names that resolve outside persistentDataPath, such as "../x.png", stop the load
    // without any change.
    if ( !IsInsideFolder(Application.persistentDataPath, localFilePath) ) {
      yield break;
    }

    // First, check if a cache file exists, and load it if there is
    if ( File.Exists  (localFilePath ) ) {
      WWW iconFile = new WWW("file:///" + Application.persistentDataPath + "/" + _icon);
      yield return iconFile;

      UITexture texture_icon = gameObject.GetComponentInChildren<UITexture>();
      texture_icon.mainTexture = iconFile.texture;
    }
    // If there is no cache then download from online and save it as cache
    else {
      string iconURL = "http://dratavan.example/icons/" + _icon;
      WWW www = new WWW(iconURL);
      yield return www;
      // On a download error, no texture is set and no cache file is written.
      if ( !string.IsNullOrEmpty(www.error) ) {
        yield break;
      }
      
      UITexture texture_icon = gameObject.GetComponentInChildren<UITexture>();
      texture_icon.mainTexture = www.texture;

      // The cache is written after the texture is shown, so later loads take the file branch.
      File.WriteAllBytes ( localFilePath , www.bytes );
    }




    yield return null;
  }

  private static bool IsInsideFolder(string baseFolder, string path) {
    // A trailing separator is appended, so a base of "/data/app" does not match "/data/appX". The
    // ordinal comparison is case-sensitive.
    string fullBase = Path.GetFullPath(baseFolder).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
    string fullPath = Path.GetFullPath(path);
    return fullPath.StartsWith(fullBase, System.StringComparison.Ordinal);
  }


}
