// Stand-in for the Unity engine's WWW, WWWForm and WaitForEndOfFrame. A WWW is done when it is made:
// a path or file: URL is read from disk, http goes through WebClient, so the proxy setting applies.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;

namespace UnityEngine {
  public class WWW {
    public readonly byte[] bytes = new byte[0];
    public readonly string error;

    public WWW(string url) {
      try {
        if (url.StartsWith("http")) {
          using (WebClient client = new WebClient()) bytes = client.DownloadData(url);
        } else {
          bytes = File.ReadAllBytes(url.StartsWith("file:") ? "/" + url.Substring(5).TrimStart('/') : url);
        }
      } catch (Exception e) when (e is WebException || e is IOException) {
        error = e.Message;
      }
    }

    public bool isDone {
      get { return true; }
    }

    public Texture2D texture {
      get { return new Texture2D(bytes); }
    }
  }

  public class WWWForm {
    public readonly Dictionary<string, object> fields = new Dictionary<string, object>();

    public void AddField(string fieldName, string value) {
      fields[fieldName] = value;
    }

    public void AddBinaryData(string fieldName, byte[] contents, string fileName) {
      fields[fieldName] = contents;
    }
  }

  public class WaitForEndOfFrame { }
}
