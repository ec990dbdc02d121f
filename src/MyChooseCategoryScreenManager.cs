/*
 * Runs the category-selection screen: eight buttons are bound in Awake to handlers that pass a
 * fixed category number from 1 to 8 to ExecuteSelectCategory. That method plays a click, stores
 * the category in player prefs and opens the stage screen. Each time the screen is enabled, or the
 * app resumes, it rewrites the top bar. For every category it reads the solved and total level
 * counts from the database to fill that button's progress bar and percentage label. It then
 * scrolls the list back to its start.
 */
using UnityEngine;

public class MyChooseCategoryScreenManager : MonoBehaviour {
	
	public UILabel CoinLabel;
	public UILabel CategoryLabel;
	public UILabel LevelLabel;
	
	/// <summary>
	/// The eight category buttons are assigned in the Inspector. Each one must carry a
	/// MyStageButtonManager, because RefreshCategoriesCompletion writes that component's progress
	/// fields, and each one must exist when Awake attaches its listener.
	/// </summary>
	public GameObject Button_Category1;
	public GameObject Button_Category2;
	public GameObject Button_Category3;
	public GameObject Button_Category4;
	public GameObject Button_Category5;
	public GameObject Button_Category6;
	public GameObject Button_Category7;
	public GameObject Button_Category8;
	
	/// <summary>
	/// Binding happens once per instance in Awake. Assigning onClick with = rather than += replaces
	/// any handler already set on that button's UIEventListener.
	/// </summary>
	void Awake () {
		UIEventListener.Get(Button_Category1).onClick = Button_Category1_OnClick;
		UIEventListener.Get(Button_Category2).onClick = Button_Category2_OnClick;
		UIEventListener.Get(Button_Category3).onClick = Button_Category3_OnClick;
		UIEventListener.Get(Button_Category4).onClick = Button_Category4_OnClick;
		UIEventListener.Get(Button_Category5).onClick = Button_Category5_OnClick;
		UIEventListener.Get(Button_Category6).onClick = Button_Category6_OnClick;
		UIEventListener.Get(Button_Category7).onClick = Button_Category7_OnClick;
		UIEventListener.Get(Button_Category8).onClick = Button_Category8_OnClick;
	}
	
	/// <summary>
	/// The clicked object is ignored; the category number comes only from which handler Awake bound
	/// to which button.
	/// </summary>
	void Button_Category1_OnClick(GameObject receivedGO)	{
		ExecuteSelectCategory(1);
	}
	
	void Button_Category2_OnClick(GameObject receivedGO)	{
		ExecuteSelectCategory(2);
	}
	
	void Button_Category3_OnClick(GameObject receivedGO)	{
		ExecuteSelectCategory(3);
	}
	
	void Button_Category4_OnClick(GameObject receivedGO)	{
		ExecuteSelectCategory(4);
	}
	
	void Button_Category5_OnClick(GameObject receivedGO)	{
		ExecuteSelectCategory(5);
	}
	
	void Button_Category6_OnClick(GameObject receivedGO)	{
		ExecuteSelectCategory(6);
	}
	
	void Button_Category7_OnClick(GameObject receivedGO)	{
		ExecuteSelectCategory(7);
	}
	
	void Button_Category8_OnClick(GameObject receivedGO)	{
		ExecuteSelectCategory(8);
	}

	/// <summary>
	/// The category is saved before the screen switch because the stage screen reads it back
	/// through loadCategoryToPlay in its own OnEnable to choose which stages to list.
	/// </summary>
	void ExecuteSelectCategory(int category) {
		GameObject.Find("SoundManager").GetComponent<MySoundManager>().PlaySoundClick();

		MyPlayerPrefsManager.saveCategoryToPlay(category);
		GameObject.Find("GameManager").GetComponent<MyScreensLoader>().OpenSpecificScreen(MyScreensEnum.ChooseStageScreen);
	}
	
	/// <summary>
	/// Runs on every show, so coins and progress include levels solved since the last visit rather
	/// than values cached from Awake.
	/// </summary>
	void OnEnable () {
		RefreshTopBarText();
		RefreshCategoriesCompletion ();

		// Find uses the full hierarchy path, so renaming or moving any object along it makes the
		// lookup return null. A scrollbar value of 0 puts the list back at its start.
		GameObject ScrollView = GameObject.Find("/UI Root/Camera/ChooseCategoryScreen/Scrollview");
		ScrollView.GetComponent<UIScrollBar>().value = 0;
	}
	
	/// <summary>
	/// Only a resume (pause == false) re-runs the OnEnable refresh; going into pause changes
	/// nothing on screen.
	/// </summary>
	void OnApplicationPause(bool pause) {
		if (pause == false){
			OnEnable();
		}
	}
	
	/// <summary>
	/// The coin total is reread from player prefs on each refresh instead of being kept in a field.
	/// </summary>
	void RefreshTopBarText () {
		CategoryLabel.text = Localization.Get("AppName");
		LevelLabel.text = Localization.Get("ChooseCategory");
		CoinLabel.text = MyPlayerPrefsManager.loadCoin().ToString();
	}
	
	/// <summary>
	/// The same steps repeat for categories 1 to 8. Each one counts the solved levels and all
	/// levels, sets the bar fill as a 0 to 1 fraction, and builds a label with a whole-number
	/// percentage.
	/// </summary>
	void RefreshCategoriesCompletion () {

		int NumberSolvedLevels = 0;
		int NumberLevels = 0;
		int Percentage = 0;
		
		//Category 1
		NumberSolvedLevels = MyDatabaseManager.GetNumberOfSolvedLevelFromDB(1);
		NumberLevels = MyDatabaseManager.LoadNumberOfLevelsFromDB(1);
		Button_Category1.GetComponent<MyStageButtonManager>().StageProgressValue = (float)NumberSolvedLevels / (float)NumberLevels;
		// For example, 3 solved of 8 gives a bar value of 0.375, and 0.375*100 = 37.5 cast to int
		// gives 37. The label then ends in ": 37%". The cast truncates rather than rounds, so 99.9
		// shows as 99.
		Percentage = (int)((float)NumberSolvedLevels / (float)NumberLevels*100);
		// Only the number is computed here; the "Completed" prefix comes from the localization
		// table.
		Button_Category1.GetComponent<MyStageButtonManager>().StageProgressBarText = Localization.Get("Completed") + ": " + Percentage.ToString() + "%";

		//Category 2
		NumberSolvedLevels = MyDatabaseManager.GetNumberOfSolvedLevelFromDB(2);
		NumberLevels = MyDatabaseManager.LoadNumberOfLevelsFromDB(2);
		Button_Category2.GetComponent<MyStageButtonManager>().StageProgressValue = (float)NumberSolvedLevels / (float)NumberLevels;
		Percentage = (int)((float)NumberSolvedLevels / (float)NumberLevels*100);
		Button_Category2.GetComponent<MyStageButtonManager>().StageProgressBarText = Localization.Get("Completed") + ": " + Percentage.ToString() + "%";
		
		
		//Category 3
		NumberSolvedLevels = MyDatabaseManager.GetNumberOfSolvedLevelFromDB(3);
		NumberLevels = MyDatabaseManager.LoadNumberOfLevelsFromDB(3);
		Button_Category3.GetComponent<MyStageButtonManager>().StageProgressValue = (float)NumberSolvedLevels / (float)NumberLevels;
		Percentage = (int)((float)NumberSolvedLevels / (float)NumberLevels*100);
		Button_Category3.GetComponent<MyStageButtonManager>().StageProgressBarText = Localization.Get("Completed") + ": " + Percentage.ToString() + "%";
		
		//Category 4
		NumberSolvedLevels = MyDatabaseManager.GetNumberOfSolvedLevelFromDB(4);
		NumberLevels = MyDatabaseManager.LoadNumberOfLevelsFromDB(4);
		Button_Category4.GetComponent<MyStageButtonManager>().StageProgressValue = (float)NumberSolvedLevels / (float)NumberLevels;
		Percentage = (int)((float)NumberSolvedLevels / (float)NumberLevels*100);
		Button_Category4.GetComponent<MyStageButtonManager>().StageProgressBarText = Localization.Get("Completed") + ": " + Percentage.ToString() + "%";

		//Category 5
		NumberSolvedLevels = MyDatabaseManager.GetNumberOfSolvedLevelFromDB(5);
		NumberLevels = MyDatabaseManager.LoadNumberOfLevelsFromDB(5);
		Button_Category5.GetComponent<MyStageButtonManager>().StageProgressValue = (float)NumberSolvedLevels / (float)NumberLevels;
		Percentage = (int)((float)NumberSolvedLevels / (float)NumberLevels*100);
		Button_Category5.GetComponent<MyStageButtonManager>().StageProgressBarText = Localization.Get("Completed") + ": " + Percentage.ToString() + "%";
		
		
		//Category 6
		NumberSolvedLevels = MyDatabaseManager.GetNumberOfSolvedLevelFromDB(6);
		NumberLevels = MyDatabaseManager.LoadNumberOfLevelsFromDB(6);
		Button_Category6.GetComponent<MyStageButtonManager>().StageProgressValue = (float)NumberSolvedLevels / (float)NumberLevels;
		Percentage = (int)((float)NumberSolvedLevels / (float)NumberLevels*100);
		Button_Category6.GetComponent<MyStageButtonManager>().StageProgressBarText = Localization.Get("Completed") + ": " + Percentage.ToString() + "%";
		
		//Category 7
		NumberSolvedLevels = MyDatabaseManager.GetNumberOfSolvedLevelFromDB(7);
		NumberLevels = MyDatabaseManager.LoadNumberOfLevelsFromDB(7);
		Button_Category7.GetComponent<MyStageButtonManager>().StageProgressValue = (float)NumberSolvedLevels / (float)NumberLevels;
		Percentage = (int)((float)NumberSolvedLevels / (float)NumberLevels*100);
		Button_Category7.GetComponent<MyStageButtonManager>().StageProgressBarText = Localization.Get("Completed") + ": " + Percentage.ToString() + "%";

		//Category 8
		NumberSolvedLevels = MyDatabaseManager.GetNumberOfSolvedLevelFromDB(8);
		NumberLevels = MyDatabaseManager.LoadNumberOfLevelsFromDB(8);
		// Category 8 is the last one handled; a ninth category would need its own button field,
		// Awake binding, handler and block here.
		Button_Category8.GetComponent<MyStageButtonManager>().StageProgressValue = (float)NumberSolvedLevels / (float)NumberLevels;
		Percentage = (int)((float)NumberSolvedLevels / (float)NumberLevels*100);
		Button_Category8.GetComponent<MyStageButtonManager>().StageProgressBarText = Localization.Get("Completed") + ": " + Percentage.ToString() + "%";

	}
}
