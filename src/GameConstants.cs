/*
 * Holds game-wide state as static fields that any script can read or write, along with fixed
 * tuning constants and per-level lookup tables. Because the fields are static, their values carry
 * across scene loads within one run of the app. Nothing here persists to disk, and no access is
 * synchronized. currentGameState starts as LevelPaused.
 */
using UnityEngine;
public class GameConstants
{
		
	public static bool isGamePlayVisited=false;

	public static bool isLevelSelection;
	
	public static bool isPlayerHitting=false;
	
	public static int currentLevel=0;
	public static int currentexpisode=0;
	
	public static int unlockedLevel=0;
	
	public static GameState currentGameState=GameState.LevelPaused;
	public const int SuperPowerRefileTime=5;
	
	public static int PrisonerDiedCounter=0;
	public static int EnemyPrisonerDiedCounter=0;
	public static int EnemyPoliceDiedCounter=0;
	public static int PrisonerSuccessfullyEscaped=0;
	public const int MaximumEnemyHittingPower=50;
	public const int EnemyUIVisiblityCounterRange=5;
	public enum GameState
	{
		GamePlay,
		LevelCompleted,
		LevelFailed,
		LevelPaused,
		LevelObjective
	}
	public static string currentScene="MainMenu";
	
	public const string MAIN_SCREEN="MainMenu";
	public const string GAMEPLAY_SCREEN="GamePlay";
	public const string LOADING_SCREEN="Loading";

	public const int Total_Levels_In_Game = 15;
	public const string Game_Package_Name = "com.vg.prisoner.escape.survival.hero";
	
	public const string InApp_RemoveAds = ".removeads";
	public const string InApp_UnlockAllLevels_Episode01 = ".unlockepisode01";
	
	public const string InApp_UnlockAllLevels_Episode02 = ".unlockepisode02";

	/// <summary>
	/// Each per-level table here has two rows of fifteen entries, matching Total_Levels_In_Game, so
	/// a column index must stay in the range 0 to 14 in either row.
	/// </summary>
	public static int[,] NoOfKillRequiredPerLevel = new int[,]
	{

		{  2   ,     5       ,    8        ,9          , 10,       10,          8,   12,           12,    11 ,       14,      16,   -1,              12,         14},
		{  2,         5   ,        5,         6, 4,       8,         10,    4,           12,    10 ,             10,          12,  12,      6,         30}
		
	};
	
	/// <summary>
	/// Same two-row, fifteen-column shape as NoOfKillRequiredPerLevel, so the same index bounds
	/// apply.
	/// </summary>
	public static int[,] NoOfReleaseRequiredPerLevel = new int[,]
	{
		
		{  -1   ,     -1       ,    -1,         4, 3,       5,         3,    9,          -1,    4 ,       11,      -1,   5,         9,         13},
		{  -1,         3   ,        3,          5, 4,       2,        -1,    -1,           6,    2 ,        -1,       5,   1,        -1,         -1}
		
	};
	
	/// <summary>
	/// Same two-row, fifteen-column shape as the other per-level tables.
	/// </summary>
	public static int[,] MaxPrisonerDiedPerLevel = new int[,]
	{
		
		{  100   ,         100,    100,          1, 1,       1,   2,    2,           2,    1 ,     2,      100,   0,      0,        0},
		{  100,             1   ,    0,            1, 2,       0,  100,  100,           2,    0 ,   100,        0,   0,      100,      100}
		
	};
	


	
	/// <summary>
	/// Holds one string per level per row, in the same two-by-fifteen shape as the numeric tables.
	/// </summary>
	public static string[,] objectiveTexts = new string[,]
		
	{
		{"Ob1","Ob2","Ob3","Ob4","Ob5","Ob6","Ob7","Ob8","Ob9","Ob10","Ob11","Ob12","Ob13","Ob14","Ob15"},
		{"Ob111","Ob211","Ob311","Ob411","Ob511","Ob611","Ob7111","Ob811","Ob911","Ob1011","Ob1111","Ob12111","Ob1311","Ob1411","Ob1511"}
		
	};

}
