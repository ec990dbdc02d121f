/*
 * Counts rows in the game-state and question SQLite databases. Each static helper goes through
 * CountRows, which opens its own connection, runs one COUNT(*) query and closes that connection
 * again, so no connection is kept between calls. An instance can also be used directly:
 * ExecuteQuery returns a reader on the open connection, which is closed first, as CountRows does,
 * before CloseSqlConnection.
 */
using Mono.Data.Sqlite;

public class MyDatabaseManager {
  private SqliteConnection dbConnection;

  public MyDatabaseManager(string connectionString) {
    dbConnection = new SqliteConnection(connectionString);
    dbConnection.Open();
  }

  public SqliteDataReader ExecuteQuery(string query) {
    SqliteCommand dbCommand = dbConnection.CreateCommand();
    dbCommand.CommandText = query;
    // The reader reads from this instance's connection, so it is only usable until
    // CloseSqlConnection is called.
    return dbCommand.ExecuteReader();
  }

  public void CloseSqlConnection() {
    dbConnection.Close();
  }

  public static int GetNumberOfSolvedLevelFromDB(int category) {
    // For example, category 3 runs "Select COUNT(*) as NumberOfRows from SOLVEDLEVELS where
    // category=3".
    return CountRows(MyGameConstants.DB_CONNECTION_STRING_FILE_GAMESTATE, "SOLVEDLEVELS where category=" + category);
  }

  public static int GetNumberOfSolvedLevelFromDB(int category, int stage) {
    return CountRows(MyGameConstants.DB_CONNECTION_STRING_FILE_GAMESTATE, "SOLVEDLEVELS where category=" + category + " and stage=" + stage);
  }

  public static bool VerifyIfSolvedLevelFromDB(int category, int stage, int level) {
    // True for any count above zero, so a level stored more than once still counts as solved.
    return CountRows(MyGameConstants.DB_CONNECTION_STRING_FILE_GAMESTATE, "SOLVEDLEVELS where category=" + category + " and stage=" + stage + " and level=" + level) > 0;
  }

  public static int LoadNumberOfLevelsFromDB(int category) {
    return CountRows(MyGameConstants.DB_CONNECTION_STRING_FILE_QUESTION, "QUESTION where category=" + category);
  }

  public static int LoadNumberOfLevelsFromDB(int category, int stage) {
    return CountRows(MyGameConstants.DB_CONNECTION_STRING_FILE_QUESTION, "QUESTION where category=" + category + " and stage=" + stage);
  }

  private static int CountRows(string connectionString, string tableAndCondition) {
    MyDatabaseManager db = new MyDatabaseManager(connectionString);
    SqliteDataReader reader = db.ExecuteQuery("Select COUNT(*) as NumberOfRows from " + tableAndCondition);
    // COUNT(*) gives exactly one row even when nothing matches (a count of 0), so a single Read is
    // enough.
    reader.Read();
    int numberOfRows = int.Parse(reader["NumberOfRows"].ToString());
    reader.Close();
    db.CloseSqlConnection();
    return numberOfRows;
  }
}
