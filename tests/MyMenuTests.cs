/*
 * Each test starts a fresh game through MyTestGame and drives the menus as a player would, with
 * MyExample.Click sending OnClick to a named object, then checks stored prefs, copied database
 * files and the labels, sliders and sprites the screens show. Solve calls change the saved
 * progress. Every later check of a screen comes after an Open or Click made after those calls.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class MyMenuTests {
  [Fact]
  public void FirstRunGivesCoinsCopiesTheDatabasesAndFallsBackToEnglish() {
    // fr-FR is a system language the game lacks, so the language asserted below is English, and
    // the category label is in English.
    MyTestGame.Start(culture: "fr-FR");
    string questions = Path.Combine(MyTestGame.Folder, MyGameConstants.FILE_QUESTION_NAME);
    byte[] shipped = File.ReadAllBytes(Application.streamingAssetsPath + "/" + MyGameConstants.FILE_QUESTION_NAME);
    // A first run starts with 1000 coins, and the questions database is a byte-for-byte copy of
    // the one in streamingAssetsPath.
    Assert.Equal(1000, MyPlayerPrefsManager.loadCoin());
    Assert.Equal(shipped, File.ReadAllBytes(questions));
    Assert.True(File.Exists(Path.Combine(MyTestGame.Folder, MyGameConstants.FILE_HINT_NAME)));
    Assert.Equal("English", MyPlayerPrefsManager.loadLanguage());
    Assert.Equal("Guess the Logo International", MyTestGame.Text("/UI Root/Camera/ChooseCategoryScreen/CategoryLabel"));

    // A later run: no new coins, the questions are copied again, the game state and the language stay
    MyPlayerPrefsManager.saveCoin(5);
    MyTestGame.Solve(1, 1, 1);
    // Saving 5 coins, a solved level and overwritten questions sets up the second run: coins and
    // progress must survive, while the questions file must be replaced again.
    File.WriteAllText(questions, "old");
    // With newPlayer false, no starting coins are added, and the stored English choice wins over
    // the Spanish system culture.
    MyTestGame.Start(newPlayer: false, culture: "es-ES");
    Assert.Equal(5, MyPlayerPrefsManager.loadCoin());
    Assert.Equal(shipped, File.ReadAllBytes(questions));
    Assert.Equal(1, MyDatabaseManager.GetNumberOfSolvedLevelFromDB(1));
    Assert.Equal("English", MyPlayerPrefsManager.loadLanguage());
  }

  [Fact]
  public void FirstRunChoosesTheSystemLanguageWhenTheGameHasIt() {
    MyTestGame.Start(culture: "es-ES");
    Assert.Equal("Spanish", MyPlayerPrefsManager.loadLanguage());
    Assert.Equal("Adivina el Logo Internacional", MyTestGame.Text("/UI Root/Camera/ChooseCategoryScreen/CategoryLabel"));
  }

  [Fact]
  public void CategoryScreenShowsTheProgressOfEachCategoryAndOpensItsStages() {
    MyTestGame.Start();
    // One solved level in category 2 shows as "Completed: 50%" with a slider value of 0.5, while
    // the untouched category 1 shows 0%.
    MyTestGame.Solve(2, 1, 1);
    MyTestGame.Open(MyScreensEnum.ChooseCategoryScreen);
    Assert.Equal("Choose a country", MyTestGame.Text("/UI Root/Camera/ChooseCategoryScreen/LevelLabel"));
    Assert.Equal("1000", MyTestGame.Text("/UI Root/Camera/ChooseCategoryScreen/CoinLabel"));
    Assert.Equal("Completed: 0%", MyTestGame.Text("/UI Root/Camera/ChooseCategoryScreen/Button_Category1/ProgressText"));
    Assert.Equal("Completed: 50%", MyTestGame.Text("/UI Root/Camera/ChooseCategoryScreen/Button_Category2/ProgressText"));
    Assert.Equal(0.5f, GameObject.Find("/UI Root/Camera/ChooseCategoryScreen/Button_Category2/Progress").GetComponent<UISlider>().value);

    // The click plays one click sound, stores category 2, and replaces the category screen with
    // the stage screen for that country.
    MyExample.Click("Button_Category2");
    Assert.Equal(1, MyTestGame.Logged("AudioSource plays click"));
    Assert.Equal(2, MyPlayerPrefsManager.loadCategoryToPlay());
    Assert.False(MyTestGame.IsOpen("ChooseCategoryScreen"));
    Assert.Equal("United Kingdom", MyTestGame.Text("/UI Root/Camera/ChooseStageScreen/CategoryLabel"));
  }

  [Fact]
  public void StageScreenKeepsAStageLockedUntilEnoughLevelsOfTheCategoryAreSolved() {
    MyTestGame.Start();
    MyExample.Click("Button_Category1");
    // Stage buttons are named by their ids, here 5001 and 5002. Stage 5002 is locked until three
    // logos are solved, and clicking it leaves the stage screen open.
    Assert.Equal("0/4", MyTestGame.Text("5001/ProgressText"));
    Assert.Equal("Solve 3 logos to unlock", MyTestGame.Text("5002/ProgressText"));
    MyExample.Click("5002");
    Assert.True(MyTestGame.IsOpen("ChooseStageScreen"));

    MyTestGame.Solve(1, 1, 1);
    MyTestGame.Solve(1, 1, 2);
    MyTestGame.Solve(1, 1, 3);
    // Reopening after three solves still gives two buttons in the grid, so old buttons do not pile
    // up. At 3/4, stage 5001 still hides its solved mark.
    MyTestGame.Open(MyScreensEnum.ChooseStageScreen);
    Assert.Equal(2, GameObject.Find("/UI Root/Camera/ChooseStageScreen/Scrollview/Grid").transform.childCount);
    Assert.Equal("3/4", MyTestGame.Text("5001/ProgressText"));
    Assert.False(GameObject.Find("5001/Mark").GetComponent<UISprite>().enabled);
    Assert.Equal("0/3", MyTestGame.Text("5002/ProgressText"));

    // The fourth solve completes stage 5001, which shows its mark. Clicking 5002 then stores stage
    // 2 and opens the level screen.
    MyTestGame.Solve(1, 1, 4);
    MyTestGame.Open(MyScreensEnum.ChooseStageScreen);
    Assert.True(GameObject.Find("5001/Mark").GetComponent<UISprite>().enabled);
    MyExample.Click("5002");
    Assert.Equal(2, MyPlayerPrefsManager.loadStageToPlay());
    Assert.True(MyTestGame.IsOpen("ChooseLevelScreen"));
  }

  [Fact]
  public void LevelScreenListsTheLevelsInOrderWithTheirLogosAndOpensThePlayScreen() {
    MyTestGame.Start();
    MyTestGame.Solve(1, 1, 2);
    MyExample.Click("Button_Category1");
    MyExample.Click("5001");
    Transform grid = GameObject.Find("/UI Root/Camera/ChooseLevelScreen/Scrollview/Grid").transform;
    GameObject[] buttons = Enumerable.Range(0, grid.childCount).Select(i => grid.GetChild(i).gameObject).ToArray();
    // Level buttons come in order 6001 to 6004. Sprite 0 is the logo and sprite 1 is the solved
    // mark, and only the second level shows its mark because only level 2 was solved.
    Assert.Equal(new[] { "6001", "6002", "6003", "6004" }, buttons.Select(button => button.name));
    Assert.Equal(new[] { "logo_1_1_1", "logo_1_1_2", "logo_1_1_3", "logo_1_1_4" }, buttons.Select(button => button.GetComponentsInChildren<UISprite>()[0].spriteName));
    Assert.Equal(new[] { false, true, false, false }, buttons.Select(button => button.GetComponentsInChildren<UISprite>()[1].enabled));

    MyExample.Click("6003");
    Assert.Equal(3, PlayerPrefs.GetInt("LevelToPlay", 0));
    Assert.True(MyTestGame.IsOpen("PlayScreen"));

    // Opening the level, stage and play screens pushed each earlier screen. Two GoBack calls from
    // PlayScreen therefore pass the level screen and land on the stage screen.
    MyScreensLoader screens = GameObject.Find("GameManager").GetComponent<MyScreensLoader>();
    screens.GoBack();
    screens.GoBack();
    Assert.True(MyTestGame.IsOpen("ChooseStageScreen"));
  }
}
