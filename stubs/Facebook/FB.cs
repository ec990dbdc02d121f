// Stand-in for the Facebook SDK for Unity (a sign-in service): Init, Login, Feed and API answer their
// callbacks at once and keep what they were sent in Sent.
using System.Collections.Generic;
using UnityEngine;

namespace Facebook {
  public enum HttpMethod { GET, POST }
}

public delegate void InitDelegate();
public delegate void HideUnityDelegate(bool isGameShown);
public delegate void FacebookDelegate(FBResult result);

public class FBResult {
  public string Text = "";
}

public static class FB {
  public static bool IsInitialized;
  public static bool IsLoggedIn;
  public static readonly Dictionary<string, object> Sent = new Dictionary<string, object>();

  public static void Init(InitDelegate onInitComplete, HideUnityDelegate onHideUnity) {
    IsInitialized = true;
    onInitComplete();
  }

  public static void Login(string scope, FacebookDelegate callback) {
    Sent["scope"] = scope;
    IsLoggedIn = true;
    callback(new FBResult());
  }

  public static void Feed(string link = "", string linkName = "", string linkCaption = "", string linkDescription = "", FacebookDelegate callback = null) {
    Sent["link"] = link;
    Sent["linkName"] = linkName;
    Sent["linkCaption"] = linkCaption;
    Sent["linkDescription"] = linkDescription;
    if (callback != null) callback(new FBResult());
  }

  public static void API(string query, Facebook.HttpMethod method, FacebookDelegate callback, WWWForm formData) {
    Sent["query"] = query;
    Sent["form"] = formData;
    callback(new FBResult());
  }
}
