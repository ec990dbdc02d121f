using UnityEngine;

// Shows a level's logo and solved mark on the widgets of its button
public class MyLevelButtonManager : MonoBehaviour {
  public int Category { get; set; }

  // The name of the logo's sprite
  public string Image {
    set {
      gameObject.GetComponentsInChildren<UISprite>()[0].spriteName = value;
    }
  }

  public bool IsSolvedLevel {
    set {
      gameObject.GetComponentsInChildren<UISprite>()[1].enabled = value;
    }
  }
}
