// Each screen is the object of the same name under /UI Root/Camera
public enum MyScreensEnum {
  SplashScreen,
  ChooseCategoryScreen,
  ChooseStageScreen,
  ChooseLevelScreen,
  PlayScreen,
  HintDialogBox
}
