/*
 * A popup that confirms a hint choice and reports the answer through dialogBoxDelegate. Callers
 * set HintType, TitleText, MessageText and the delegate, and each setter pushes its value straight
 * to the UI. Awake wires the two buttons and locks clicks, and each OnEnable unlocks them. A click
 * plays a sound, closes the popup through MyScreensLoader.GoBack, then invokes the delegate with
 * true for OK or false for Cancel.
 */
using UnityEngine;

public class MyHintDialogBoxManager : MonoBehaviour {
  // Variables used to provide graphics
  public UISprite SolveHintIcon;
  public UISprite ShowLetterHintIcon;
  public UISprite RemoveLetterHintIcon;
  
  // Necessary variables to be implemented for a Message Dialog Box
  private MyHintEnum _HintType;
  public GameObject OkButton;
  public GameObject CancelButton;
  
  public UILabel UILabelTitle;
  private string _TitleText;
  public UILabel UILabelMessage;
  private string _MessageText;

  /// <summary>
  /// Set to true in Awake, cleared each time the object is enabled, and set again by the first
  /// click. This means the delegate fires at most once per showing, even on a double tap.
  /// </summary>
  private bool clickDisabled;

  public delegate void DialogBoxResultDelegate(bool response);
  public DialogBoxResultDelegate dialogBoxDelegate;

  // Getters and Setters
  public MyHintEnum HintType {
    get {
      return _HintType;
    }
    set {
      this._HintType = value;
      // Values outside these three cases leave all icons as they were. All three sprites must be
      // assigned.
      switch (_HintType) {
        case MyHintEnum.HINT_SOLVE_QUESTION:
          SolveHintIcon.enabled = true;
          ShowLetterHintIcon.enabled = false;
          RemoveLetterHintIcon.enabled = false;
          break;
        case MyHintEnum.HINT_SHOW_LETTER:
          SolveHintIcon.enabled = false;
          ShowLetterHintIcon.enabled = true;
          RemoveLetterHintIcon.enabled = false;
          break;
        case MyHintEnum.HINT_REMOVE_LETTER:
          SolveHintIcon.enabled = false;
          ShowLetterHintIcon.enabled = false;
          RemoveLetterHintIcon.enabled = true;
          break;
      }
    }
  }

  public string TitleText {
    get {
      return this._TitleText;
    }
    set {
      this._TitleText = value;
      this.UILabelTitle.text = this._TitleText;
    }
  }
  public string MessageText {
    get {
      return this._MessageText;
    }
    set {
      this._MessageText = value;
      this.UILabelMessage.text = this._MessageText;
    }
  }

  // Subscribe the necessary button events and disable clicking of buttons until needed
  void Awake() {
    clickDisabled = true;

    if ( OkButton != null ) {
      // Assigning with = replaces any onClick handler already on this listener.
      UIEventListener.Get(OkButton).onClick = OkButtonOnClick;
    }
    if ( CancelButton != null ) {
      UIEventListener.Get(CancelButton).onClick = CancelButtonOnClick;
    }
  }
  
  // Enable clicking of buttons
  void OnEnable() {
    clickDisabled = false;
  }

  // Invoke delegatge for "ok" and close this popup dialog
  void OkButtonOnClick(GameObject go) {
    if( clickDisabled == true) {
      return;
    }
    clickDisabled = true;
    GameObject.Find("SoundManager").GetComponent<MySoundManager>().PlaySoundClick();
    // GoBack runs before the delegate, so the delegate sees the dialog already dismissed. The code
    // relies on scene objects named "SoundManager" and "GameManager".
    GameObject.Find("GameManager").GetComponent<MyScreensLoader>().GoBack();

    if ( dialogBoxDelegate != null ) {
      dialogBoxDelegate.Invoke(true);
    }
  }
  
  // Invoke delegatge for "cancel" and close this popup dialog
  void CancelButtonOnClick(GameObject go) {
    if( clickDisabled == true) {
      return;
    }
    clickDisabled = true;
    GameObject.Find("SoundManager").GetComponent<MySoundManager>().PlaySoundClick();
    GameObject.Find("GameManager").GetComponent<MyScreensLoader>().GoBack();

    if ( dialogBoxDelegate != null ) {
      dialogBoxDelegate.Invoke(false);
    }
  }
}
