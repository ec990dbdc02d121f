/*
 * Builds the stage-selection grid for the category in player prefs. It first counts that
 * category's rows in the game-state SOLVEDLEVELS table, then reads the category's stages in order
 * from the question database. A stage whose levels_to_unlock is at most that count gets a
 * clickable button showing solved/total progress. Other stages get a locked button that shows the
 * unlock requirement. Clicking a stage recovers its number from the button name, saves it and
 * opens the level screen.
 */
using UnityEngine;
using Mono.Data.Sqlite;

public class MyChooseStageScreenManager : MonoBehaviour {

	public GameObject EnabledStageButton_Prefab;
	public GameObject DisabledStageButton_Prefab;

	public UILabel CoinLabel;
	public UILabel CategoryLabel;
	public UILabel LevelLabel;
	
	void OnEnable () {
		RefreshTopBarText ();
		DestroyStageButtons();
		LoadStageButtons();
	}
	
	void OnApplicationPause(bool pause) {
		if (pause == false){
			OnEnable();
		}
	}
	
	void RefreshTopBarText () {
		CategoryLabel.text = MyGameConstants.GetCategoryName(MyPlayerPrefsManager.loadCategoryToPlay());
		LevelLabel.text = Localization.Get("ChooseStage");
		CoinLabel.text = MyPlayerPrefsManager.loadCoin().ToString();
	}

	void DestroyStageButtons() {
		GameObject grid = GameObject.Find("/UI Root/Camera/ChooseStageScreen/Scrollview/Grid");
		while(grid.transform.childCount > 0) {
			NGUITools.Destroy(grid.transform.GetChild(0).gameObject);
		}
		grid.GetComponent<UIGrid>().Reposition();
	}
	
	void LoadStageButtons() {
		int category = MyPlayerPrefsManager.loadCategoryToPlay();
		
		//Access database
		MyDatabaseManager db;
		string query;
		SqliteDataReader reader;
		
		//Get number of solved levels
		int numberOfSolvedLevelsInCategory = 0;
		db = new MyDatabaseManager(MyGameConstants.DB_CONNECTION_STRING_FILE_GAMESTATE);
		// COUNT(*) yields a single row, so the one Read below is enough. The count spans every
		// stage of the category.
		query = "Select COUNT(*) as NumberOfRows from SOLVEDLEVELS where category=" + category + " order by stage";
		reader = db.ExecuteQuery(query);
		reader.Read();
		numberOfSolvedLevelsInCategory =(int.Parse(reader["NumberOfRows"].ToString()));
		reader.Close();
		// This connection is closed before the question database is opened, so the two are never
		// open together.
		db.CloseSqlConnection();
		
		//Access database
		db = new MyDatabaseManager(MyGameConstants.DB_CONNECTION_STRING_FILE_QUESTION);
		
		query = "Select * from STAGE where category=" + category + " order by stage";
		reader = db.ExecuteQuery(query);

		GameObject grid = GameObject.Find("/UI Root/Camera/ChooseStageScreen/Scrollview/Grid");

		while (reader.Read())
		{
			int levelsToUnlock =(int.Parse(reader["levels_to_unlock"].ToString()));
			int stage = (int.Parse(reader["stage"].ToString()));
			
			// For example, with 12 levels solved in the category, a stage needing 10 is unlocked
			// and one needing 15 stays locked. An equal count also unlocks.
			if(levelsToUnlock <= numberOfSolvedLevelsInCategory) {
				
				//Instantiate buttons as child of scrollview/grid
				GameObject StageButton = NGUITools.AddChild(grid, EnabledStageButton_Prefab);
				
				//Define button properties
				StageButton.name = (MyGameConstants.PREFIX_STAGE_BUTTON_ID+stage).ToString();
				UIEventListener.Get(StageButton).onClick = StageButtonOnClick;
				StageButton.GetComponent<MyStageButtonManager>().StageText = Localization.Get("Stage") + " " + stage.ToString();
				// These per-stage counts come from separate helper calls and do not depend on the
				// category-wide count above.
				int numberOfLevels = MyDatabaseManager.LoadNumberOfLevelsFromDB(category, stage);
				int numberOfSolvedLevelsInStage = MyDatabaseManager.GetNumberOfSolvedLevelFromDB(category, stage);
				StageButton.GetComponent<MyStageButtonManager>().StageProgressValue = (float)numberOfSolvedLevelsInStage/(float)numberOfLevels;
				// For example, 4 of 10 solved shows "4/10" with a bar at 0.4.
				StageButton.GetComponent<MyStageButtonManager>().StageProgressBarText = numberOfSolvedLevelsInStage.ToString()+"/"+numberOfLevels.ToString();
				
				//Check if stage is solved
				if(numberOfSolvedLevelsInStage == numberOfLevels) {
					StageButton.GetComponent<MyStageButtonManager>().Solved = true;
				} else {
					StageButton.GetComponent<MyStageButtonManager>().Solved = false;
				}
				
			} else {
				//Instantiate buttons as child of scrollview/grid
				GameObject StageButton = NGUITools.AddChild(grid, DisabledStageButton_Prefab);
				
				//Define button properties
				StageButton.name = (MyGameConstants.PREFIX_STAGE_BUTTON_ID+stage).ToString();
				StageButton.GetComponent<MyStageButtonManager>().StageText = Localization.Get("Stage") + " " + stage.ToString();
				StageButton.GetComponent<MyStageButtonManager>().StageProgressValue = 0f;
				// levelsToUnlock fills the placeholder in the localized format string.
				StageButton.GetComponent<MyStageButtonManager>().StageProgressBarText = string.Format(Localization.Get("LockedUntil"), levelsToUnlock);
				StageButton.GetComponent<MyStageButtonManager>().Solved = true;
			}
		}
		
		grid.GetComponent<UIGrid>().Reposition();
		
		//Reset scrollbar position
		GameObject ScrollView = GameObject.Find("/UI Root/Camera/ChooseStageScreen/Scrollview");
		ScrollView.GetComponent<UIScrollBar>().value = 0;

		reader.Close();
		db.CloseSqlConnection();
	}
	
	void StageButtonOnClick(GameObject ReceivedGO)	{
		GameObject.Find("SoundManager").GetComponent<MySoundManager>().PlaySoundClick();

		// The stage is decoded the same way as a level: the button name is parsed and the stage
		// prefix is subtracted.
		int stage = int.Parse(ReceivedGO.name)-MyGameConstants.PREFIX_STAGE_BUTTON_ID;
		MyPlayerPrefsManager.saveStageToPlay(stage);
		// The saved stage is what the level screen's LoadLevelButtons reads through
		// loadStageToPlay.
		GameObject.Find("GameManager").GetComponent<MyScreensLoader>().OpenSpecificScreen(MyScreensEnum.ChooseLevelScreen);
	}
}
