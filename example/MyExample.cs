using System;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;

// The start: does Unity's part. It builds the game's scene in code as Unity would load it, with the public
// fields wired as the inspector would, starts it, then reads one click a line (the name of an object) and
// prints what the open screen shows. End of input ends it.
public static class MyExample {
  public static void Main() {
    Start(Application.persistentDataPath);
    Console.WriteLine(Describe());
    string line;
    while ((line = Console.ReadLine()) != null) {
      Click(line.Trim());
      Console.WriteLine(Describe());
    }
  }

  public static void Start(string persistentDataPath) {
    Scene.Clear();
    Application.persistentDataPath = persistentDataPath;
    Build();
    Scene.Start();
  }

  // A click reaches the object's listeners, unless it is a disabled button
  public static void Click(string name) {
    GameObject target = GameObject.Find(name);
    if (target == null || IsDisabledButton(target)) {
      Console.WriteLine("Nothing to click: " + name);
    } else {
      target.SendMessage("OnClick");
    }
  }

  // The open screen and each active object below it, with what it shows: a text, a sprite, a value, or that it takes clicks
  public static string Describe() {
    StringBuilder text = new StringBuilder();
    Describe(GameObject.Find("/UI Root/Camera").GetComponentsInChildren<Transform>().Skip(1).First(t => t.gameObject.activeInHierarchy).gameObject, "", text);
    return text.ToString();
  }

  private static void Describe(GameObject go, string indent, StringBuilder text) {
    UILabel label = go.GetComponent<UILabel>();
    UISprite sprite = go.GetComponent<UISprite>();
    UISlider slider = go.GetComponent<UISlider>();
    text.AppendLine(indent + go.name + (go.GetComponent<UIEventListener>() != null ? (IsDisabledButton(go) ? " [disabled button]" : " [button]") : "")
      + (label != null ? ": " + label.text : "") + (sprite != null && sprite.enabled ? ": (" + sprite.spriteName + ")" : "") + (slider != null ? ": " + slider.value.ToString("0.00") : ""));
    for (int i = 0; i < go.transform.childCount; i++) {
      if (go.transform.GetChild(i).gameObject.activeSelf) Describe(go.transform.GetChild(i).gameObject, indent + "  ", text);
    }
  }

  private static bool IsDisabledButton(GameObject go) {
    UIButton button = go.GetComponent<UIButton>();
    return button != null && !button.isEnabled;
  }

  private static void Build() {
    GameObject gameManager = Add(null, "GameManager", typeof(MyGameManager), typeof(MyFacebookManager), typeof(MyFlurryManager));
    Add(null, "SoundManager", typeof(MySoundManager)).GetComponent<MySoundManager>().SoundClick = new AudioClip { name = "click" };
    GameObject adNetworkSelectManager = Add(null, "AdNetworkSelectManager", typeof(MyAdNetworkSelectManager), typeof(MyVideoAdManager));
    MyFlurryManager flurry = gameManager.GetComponent<MyFlurryManager>();
    flurry.AdNetworkSelectManager = adNetworkSelectManager;
    flurry.VideoAdManager = adNetworkSelectManager.GetComponent<MyVideoAdManager>();

    // Prefabs are assets, not in the scene: they sit under an inactive object
    GameObject prefabs = Add(null, "Prefabs");
    prefabs.SetActive(false);
    GameObject stageButton = StageButton(Add(prefabs, "StageButton"), "solved");
    GameObject lockedStageButton = StageButton(Add(prefabs, "LockedStageButton"), "locked");
    GameObject levelButton = Add(prefabs, "LevelButton", typeof(MyLevelButtonManager));
    Add(levelButton, "Logo", typeof(UISprite));
    Add(levelButton, "Solved", typeof(UISprite)).GetComponent<UISprite>().spriteName = "solved";

    GameObject camera = Add(Add(null, "UI Root"), "Camera");
    Add(camera, "SplashScreen");
    Add(camera, "PlayScreen");

    MyChooseCategoryScreenManager category = AddScreen<MyChooseCategoryScreenManager>(camera, "ChooseCategoryScreen");
    Add(category.gameObject, "Scrollview", typeof(UIScrollBar));
    foreach (int i in Enumerable.Range(1, 8)) StageButton((GameObject)typeof(MyChooseCategoryScreenManager).GetField("Button_Category" + i).GetValue(category), "solved");
    GameObject shareButton = Add(category.gameObject, "FacebookAppShareButton", typeof(UIButton));
    MyFacebookManager facebook = gameManager.GetComponent<MyFacebookManager>();
    facebook.TopBarCoinLabel = category.CoinLabel;
    facebook.FacebookAppShareButton = shareButton.GetComponent<UIButton>();
    UIEventListener.Get(shareButton).onClick = go => facebook.FacebookAppShareForCoins();
    GameObject inAppAdButton = Add(category.gameObject, "InAppAdButton", typeof(MyInAppAdButtonManager));
    foreach (string label in new[] { "Order", "Name", "Description" }) Add(inAppAdButton, label, typeof(UILabel));
    Add(inAppAdButton, "Icon", typeof(UITexture));

    MyChooseStageScreenManager stage = AddScreen<MyChooseStageScreenManager>(camera, "ChooseStageScreen");
    stage.EnabledStageButton_Prefab = stageButton;
    stage.DisabledStageButton_Prefab = lockedStageButton;
    Add(Add(stage.gameObject, "Scrollview", typeof(UIScrollBar)), "Grid", typeof(UIGrid));

    MyChooseLevelScreenManager level = AddScreen<MyChooseLevelScreenManager>(camera, "ChooseLevelScreen");
    level.LevelButtonWithImage_Prefab = levelButton;
    Add(Add(level.gameObject, "Scrollview", typeof(UIScrollBar)), "Grid", typeof(UIGrid));

    AddScreen<MyHintDialogBoxManager>(camera, "HintDialogBox");
    for (int i = 0; i < camera.transform.childCount; i++) camera.transform.GetChild(i).gameObject.SetActive(false);
  }

  private static GameObject Add(GameObject parent, string name, params Type[] components) {
    GameObject go = new GameObject(name);
    go.transform.parent = parent == null ? null : parent.transform;
    foreach (Type component in components) go.AddComponent(component);
    return go;
  }

  // A screen whose manager's label, sprite and object fields are wired to children of the same names
  private static T AddScreen<T>(GameObject camera, string name) where T : MonoBehaviour {
    GameObject screen = Add(camera, name, typeof(T));
    T manager = screen.GetComponent<T>();
    foreach (FieldInfo field in typeof(T).GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly).Where(f => f.FieldType == typeof(GameObject) && !f.Name.EndsWith("_Prefab") || f.FieldType.IsSubclassOf(typeof(Component)))) {
      GameObject child = Add(screen, field.Name);
      field.SetValue(manager, field.FieldType == typeof(GameObject) ? (object)child : child.AddComponent(field.FieldType));
    }
    return manager;
  }

  // The widgets of a stage (or category) button: its text, its progress text and bar, and a hidden mark
  // (a locked stage's button has a lock there)
  private static GameObject StageButton(GameObject button, string mark) {
    button.AddComponent<MyStageButtonManager>();
    Add(button, "Text", typeof(UILabel));
    Add(button, "ProgressText", typeof(UILabel));
    Add(button, "Progress", typeof(UISlider));
    UISprite markSprite = Add(button, "Mark", typeof(UISprite)).GetComponent<UISprite>();
    markSprite.spriteName = mark;
    markSprite.enabled = false;
    return button;
  }
}
