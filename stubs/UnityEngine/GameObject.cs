// Stand-in for the Unity engine's scene objects (Object, Component, Behaviour, MonoBehaviour, GameObject,
// Transform, RequireComponent), written from what the game's scripts and the example call. Scene is the
// host's part: Unity loads a scene, wakes its active objects (Awake, OnEnable) and starts them (Start).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine {
  public class Object {
    public string name;

    /// <summary>
    /// An active copy gets no Awake or OnEnable when it is made or parented under an active object,
    /// unlike Unity, which wakes an active instance at once.
    /// </summary>
    public static GameObject Instantiate(GameObject original) {
      return original.Clone();
    }

    /// <summary>
    /// This acts at once and only deactivates the object and drops it from the roots. Unlike Unity,
    /// it stays non-null, and a child stays in its parent's list.
    /// </summary>
    public static void Destroy(GameObject gameObject) {
      gameObject.SetActive(false);
      GameObject.roots.Remove(gameObject);
    }
  }

  public class Component : Object {
    public GameObject gameObject;

    public Transform transform {
      get { return gameObject.transform; }
    }

    public T GetComponent<T>() where T : Component {
      return gameObject.GetComponent<T>();
    }

    internal Component Clone() {
      return (Component)MemberwiseClone();
    }
  }

  public class Behaviour : Component {
    public bool enabled = true;
  }

  public class MonoBehaviour : Behaviour {
    internal bool awoken;

    // Coroutines run at once: every frame and download they wait for is already done here
    public void StartCoroutine(IEnumerator routine) {
      while (routine.MoveNext()) { }
    }

    internal void Call(string message) {
      MethodInfo method = GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
      try {
        if (method != null) method.Invoke(this, null);
      } catch (TargetInvocationException e) {
        ExceptionDispatchInfo.Capture(e.InnerException).Throw();
      }
    }
  }

  [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
  public class RequireComponent : Attribute {
    public readonly Type requiredType;

    public RequireComponent(Type requiredType) {
      this.requiredType = requiredType;
    }
  }

  public class Transform : Component {
    internal Transform parentTransform;
    internal readonly List<Transform> children = new List<Transform>();

    public Transform parent {
      get { return parentTransform; }
      set { gameObject.SetParent(value); }
    }

    public int childCount {
      get { return children.Count; }
    }

    public Transform GetChild(int index) {
      return children[index];
    }

    // Finds a child by name, active or not
    public Transform Find(string childName) {
      return children.FirstOrDefault(child => child.gameObject.name == childName);
    }
  }

  public class GameObject : Object {
    internal static readonly List<GameObject> roots = new List<GameObject>();
    private readonly List<Component> components = new List<Component>();
    public readonly Transform transform;

    public GameObject(string name) {
      this.name = name;
      activeSelf = true;
      transform = new Transform { gameObject = this };
      components.Add(transform);
      roots.Add(this);
    }

    public bool activeSelf { get; private set; }

    public bool activeInHierarchy {
      get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
    }

    public T AddComponent<T>() where T : Component {
      return (T)AddComponent(typeof(T));
    }

    public Component AddComponent(Type type) {
      foreach (RequireComponent required in type.GetCustomAttributes(typeof(RequireComponent), true)) {
        if (GetComponent(required.requiredType) == null) AddComponent(required.requiredType);
      }
      Component component = (Component)Activator.CreateInstance(type);
      component.gameObject = this;
      components.Add(component);
      return component;
    }

    public Component GetComponent(Type type) {
      return components.FirstOrDefault(type.IsInstanceOfType);
    }

    public T GetComponent<T>() where T : Component {
      return components.OfType<T>().FirstOrDefault();
    }

    // This object's components and those of all below it, depth first
    public T[] GetComponentsInChildren<T>() where T : Component {
      // Inactive objects are included, unlike Unity's default.
      return components.OfType<T>().Concat(transform.children.SelectMany(child => child.gameObject.GetComponentsInChildren<T>())).ToArray();
    }

    public T GetComponentInChildren<T>() where T : Component {
      return GetComponentsInChildren<T>().FirstOrDefault();
    }

    /// <summary>
    /// A message that no component answers is ignored, while Unity by default logs an error.
    /// </summary>
    public void SendMessage(string methodName) {
      foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour>().ToList()) behaviour.Call(methodName);
    }

    public void SetActive(bool value) {
      bool wasActive = activeInHierarchy;
      activeSelf = value;
      Changed(wasActive);
    }

    // Finds an active object by name, or by a path of names (from a root when it starts with '/')
    public static GameObject Find(string name) {
      string[] path = name.TrimStart('/').Split('/');
      IEnumerable<GameObject> candidates = name.StartsWith("/") ? roots : roots.SelectMany(root => root.GetComponentsInChildren<Transform>()).Select(t => t.gameObject);
      GameObject found = candidates.FirstOrDefault(go => go.name == path[0] && go.activeInHierarchy);
      for (int i = 1; found != null && i < path.Length; i++) {
        Transform child = found.transform.Find(path[i]);
        found = child != null && child.gameObject.activeSelf ? child.gameObject : null;
      }
      return found;
    }

    internal void SetParent(Transform parent) {
      bool wasActive = activeInHierarchy;
      if (transform.parentTransform != null) transform.parentTransform.children.Remove(transform); else roots.Remove(this);
      transform.parentTransform = parent;
      if (parent != null) parent.children.Add(transform); else roots.Add(this);
      Changed(wasActive);
    }

    internal GameObject Clone() {
      GameObject copy = new GameObject(name) { activeSelf = activeSelf };
      foreach (Component component in components.Skip(1)) {
        Component copied = component.Clone();
        copied.gameObject = copy;
        copy.components.Add(copied);
      }
      foreach (Transform child in transform.children) child.gameObject.Clone().SetParent(copy.transform);
      return copy;
    }

    private void Changed(bool wasActive) {
      if (Scene.loaded && wasActive != activeInHierarchy) Propagate(!wasActive);
    }

    // Awake on the first activation, then OnEnable or OnDisable, here and in every active child
    internal void Propagate(bool active) {
      foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour>().ToList()) {
        if (active && !behaviour.awoken) {
          behaviour.awoken = true;
          behaviour.Call("Awake");
        }
        // OnEnable and OnDisable go to disabled behaviours too, unlike Unity.
        behaviour.Call(active ? "OnEnable" : "OnDisable");
      }
      foreach (Transform child in transform.children.ToList()) {
        if (child.gameObject.activeSelf) child.gameObject.Propagate(active);
      }
    }
  }

  public static class Scene {
    internal static bool loaded;

    // Unloads the scene: its active objects are disabled and forgotten
    public static void Clear() {
      foreach (GameObject root in GameObject.roots.ToList()) root.SetActive(false);
      GameObject.roots.Clear();
      loaded = false;
    }

    // Loads the scene built so far: wakes the active objects, then starts them
    public static void Start() {
      loaded = true;
      List<GameObject> roots = GameObject.roots.Where(root => root.activeSelf).ToList();
      foreach (GameObject root in roots) root.Propagate(true);
      foreach (MonoBehaviour behaviour in roots.SelectMany(root => root.GetComponentsInChildren<MonoBehaviour>()).ToList()) {
        // Start runs only here, for objects active at load, whatever their enabled flag. Unity
        // also starts objects enabled later and skips disabled behaviours.
        if (behaviour.gameObject.activeInHierarchy) behaviour.Call("Start");
      }
    }
  }
}
