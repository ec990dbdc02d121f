using UnityEngine;

// Shows a stage's (or a category's) values on the widgets of its button
public class MyStageButtonManager : MonoBehaviour {
  public string StageText {
    set {
      gameObject.GetComponentsInChildren<UILabel>()[0].text = value;
    }
  }

  public float StageProgressValue {
    set {
      gameObject.GetComponentInChildren<UISlider>().value = value;
    }
  }

  public string StageProgressBarText {
    set {
      gameObject.GetComponentsInChildren<UILabel>()[1].text = value;
    }
  }

  // The solved mark is shown only when the stage is solved
  public bool Solved {
    set {
      gameObject.GetComponentInChildren<UISprite>().enabled = value;
    }
  }
}
