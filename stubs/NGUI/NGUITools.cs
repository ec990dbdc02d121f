// Stand-in for NGUI's NGUITools and UIEventListener: prefabs are instantiated under a parent, destroyed
// objects leave their parent at once, and a click ("OnClick" sent to an object) reaches its listener.
using UnityEngine;

public static class NGUITools {
  public static GameObject AddChild(GameObject parent, GameObject prefab) {
    GameObject child = UnityEngine.Object.Instantiate(prefab);
    child.transform.parent = parent.transform;
    return child;
  }

  public static void Destroy(GameObject gameObject) {
    gameObject.transform.parent = null;
    UnityEngine.Object.Destroy(gameObject);
  }
}

public class UIEventListener : MonoBehaviour {
  public delegate void VoidDelegate(GameObject go);
  public VoidDelegate onClick;

  void OnClick() {
    if (onClick != null) onClick(gameObject);
  }

  public static UIEventListener Get(GameObject go) {
    return go.GetComponent<UIEventListener>() ?? go.AddComponent<UIEventListener>();
  }
}
