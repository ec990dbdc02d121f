// Stand-in for NGUI's widgets (UILabel, UISprite, UITexture, UIButton, UISlider, UIScrollBar, UIGrid):
// the values the game sets; drawing them is the renderer's, which is not here.
using UnityEngine;

public class UILabel : MonoBehaviour {
  public string text = "";
}

public class UISprite : MonoBehaviour {
  public string spriteName;
}

public class UITexture : MonoBehaviour {
  public Texture mainTexture;
}

// A disabled button takes no clicks
public class UIButton : MonoBehaviour {
  public bool isEnabled = true;
}

public class UISlider : MonoBehaviour {
  public float value;
}

public class UIScrollBar : MonoBehaviour {
  public float value;
}

public class UIGrid : MonoBehaviour {
  // Placing the children is layout for the renderer; their order stays as it is
  public void Reposition() { }
}
