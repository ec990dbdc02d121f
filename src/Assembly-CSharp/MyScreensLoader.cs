using UnityEngine;
using System.Collections.Generic;

public class MyScreensLoader : MonoBehaviour {
  private GameObject currentScreen;
  private Stack<GameObject> previousScreens = new Stack<GameObject>();

  // Start at the SplashScreen, then go on to choose a category
  public void StartInterface() {
    // The splash screen goes onto the back stack here, so GoBack from the category screen shows it
    // again.
    OpenSpecificScreen(MyScreensEnum.SplashScreen);
    OpenSpecificScreen(MyScreensEnum.ChooseCategoryScreen);
  }

  // Hide the open screen and show the named one (found even while it is hidden)
  public void OpenSpecificScreen(MyScreensEnum screen) {
    if (currentScreen != null) {
      previousScreens.Push(currentScreen);
    }
    // The name must match the enum member exactly. Otherwise Transform.Find gives null and reading
    // gameObject throws.
    ShowScreen(GameObject.Find("/UI Root/Camera").transform.Find(screen.ToString()).gameObject);
  }

  // Return to the screen that was open before this one
  public void GoBack() {
    // An empty stack makes Pop throw. The screen being left is not pushed, so it cannot be
    // returned to.
    ShowScreen(previousScreens.Pop());
  }

  private void ShowScreen(GameObject screen) {
    if (currentScreen != null) {
      currentScreen.SetActive(false);
    }
    currentScreen = screen;
    currentScreen.SetActive(true);
  }
}
