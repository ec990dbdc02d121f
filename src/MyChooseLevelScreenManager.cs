/*
 * Builds the level-selection grid for the category and stage stored in player prefs. On every
 * enable or resume it clears the old buttons, then queries the question table for that stage in
 * level order. It adds one image button per row and marks each one solved or not from the saved
 * game state. Each button's name carries its level number, which the click handler recovers and
 * saves before opening the play screen.
 */
using UnityEngine;
using Mono.Data.Sqlite;

public class MyChooseLevelScreenManager : MonoBehaviour {

	public GameObject LevelButtonWithNumber_Prefab;
	public GameObject LevelButtonWithImage_Prefab;
	
	public UILabel CoinLabel;
	public UILabel CategoryLabel;
	public UILabel LevelLabel;
	
	void OnApplicationPause(bool pause) {
		if (pause == false){
			OnEnable();
		}
	}
	
	void OnEnable () {
		RefreshTopBarText();
		DestroyLevelButtons();
		LoadLevelButtons();
	}

	void RefreshTopBarText () {
		CategoryLabel.text = MyGameConstants.GetCategoryName(MyPlayerPrefsManager.loadCategoryToPlay());
		LevelLabel.text = Localization.Get("ChooseLevel");
		CoinLabel.text = MyPlayerPrefsManager.loadCoin().ToString();
	}
	
	void DestroyLevelButtons() {
		GameObject grid = GameObject.Find("/UI Root/Camera/ChooseLevelScreen/Scrollview/Grid");
		// The loop depends on NGUITools.Destroy removing the child from the grid at once;
		// otherwise childCount would not drop inside this frame.
		while(grid.transform.childCount > 0) {
			NGUITools.Destroy(grid.transform.GetChild(0).gameObject);
		}
		grid.GetComponent<UIGrid>().Reposition();
	}
	
	void LoadLevelButtons() {
		int category = MyPlayerPrefsManager.loadCategoryToPlay();
		int stage = MyPlayerPrefsManager.loadStageToPlay();
		
		//Access questions
		MyDatabaseManager db = new MyDatabaseManager(MyGameConstants.DB_CONNECTION_STRING_FILE_QUESTION);
		
		//Select query
		SqliteDataReader reader;
		// Ordering by level adds the buttons to the grid in ascending level order.
		string query = "Select * from QUESTION where category="+category+" and stage="+stage+" order by level";
		reader = db.ExecuteQuery(query);

		GameObject grid = GameObject.Find("/UI Root/Camera/ChooseLevelScreen/Scrollview/Grid");

		while (reader.Read())
		{
			int level = (int.Parse(reader["level"].ToString()));
			
			//Instantiate button as child of scrollview/grid
			GameObject button = NGUITools.AddChild(grid, LevelButtonWithImage_Prefab);
			
			//Define button properties
			button.GetComponent<MyLevelButtonManager>().Category = category;
			// The stored logo text is passed through MySecurityManager.AES_Decrypt before the
			// button receives it.
			button.GetComponent<MyLevelButtonManager>().Image = MySecurityManager.AES_Decrypt(reader["logo_question"].ToString(),"YOUR_ENCRYPTION_KEY");
			// The name is the numeric prefix plus the level, for example 1000 + 7 giving "1007".
			// LevelButtonOnClick parses the name and subtracts the prefix, so the name must stay a
			// plain number.
			button.name = (MyGameConstants.PREFIX_LEVEL_BUTTON_ID+level).ToString();
			UIEventListener.Get(button).onClick = LevelButtonOnClick;
			
			//Check if there is a solved level in database
			if (MyDatabaseManager.VerifyIfSolvedLevelFromDB(category, stage, level)) {
				button.GetComponent<MyLevelButtonManager>().IsSolvedLevel = true;
			} else {
				button.GetComponent<MyLevelButtonManager>().IsSolvedLevel = false;
			}
		}
		
		// Reposition is called once, after every button is added, to lay out the grid.
		grid.GetComponent<UIGrid>().Reposition();
		
		//Reset scrollbar position
		GameObject ScrollView = GameObject.Find("/UI Root/Camera/ChooseLevelScreen/Scrollview");
		ScrollView.GetComponent<UIScrollBar>().value = 0;

		// The reader is closed before its connection, and only after all rows have been consumed.
		reader.Close();
		db.CloseSqlConnection();
	}
	
	void LevelButtonOnClick(GameObject ReceivedGO)	{
		GameObject.Find("SoundManager").GetComponent<MySoundManager>().PlaySoundClick();

		// For example, the name "1007" minus a prefix of 1000 saves level 7 before the play screen
		// opens.
		MyPlayerPrefsManager.saveLevelToPlay(int.Parse(ReceivedGO.name)-MyGameConstants.PREFIX_LEVEL_BUTTON_ID);
		GameObject.Find("GameManager").GetComponent<MyScreensLoader>().OpenSpecificScreen(MyScreensEnum.PlayScreen);
	}
}
