/*
 * Runs one level of gameplay. On Awake it reads the selected and unlocked levels from PlayerPrefs,
 * activates that level's object, sets the robot's health, and starts a coroutine that shows the
 * objective dialog after loading. Each enemy kill calls EnemyDecrese, which counts down
 * TotalEnemies; at set counts it removes weapons and switches on extra level children, and at zero
 * it completes the level. Completion and failure share level_complete_or_fail_event, so only the
 * first of them runs. Both freeze time, raise a saved counter and report achievement progress.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using GameAnalyticsSDK;
public class Gameplay_Script_Handler : MonoBehaviour
{
	public GameObject objective_dailoug;
	
	public GameObject gp_1;
	public GameObject gp_2;
	public GameObject gp_3;

	public GameObject loadingScreenObject;
	 
	public GameObject pause_dailoug;
	public GameObject level_fail;
	public GameObject level_complete;
	public GameObject[] totalLevels;
	public GameObject GP_sound;
	/// <summary>
	/// Set by level_complete_dailoug or level_fail_dailoug. Once true, further complete or fail
	/// calls and the Escape pause key do nothing.
	/// </summary>
	public bool level_complete_or_fail_event = false;
	/// <summary>
	/// Flipped only by showAds, so its body runs once per instance of this component.
	/// </summary>
	public bool displayAdsOnce = false;
	public bool level_complete_test=false;
	public bool level_fail_test=false;
	public int selectedLevel_Prefs=0;
	public int unlockedLevel_Prefs = 0;
	/// <summary>
	/// Remaining enemy count per level, indexed by level number minus one. It is only decremented,
	/// in EnemyDecrese.
	/// </summary>
	public int[] TotalEnemies;
	public GameObject MyRobot;
	public GameObject FiringControls;
	public GameObject FireRocket;
	public GameObject weaponsStuff;
	public GameObject touchScreenImage;
	public GameObject LaserGun;
	public GameObject MiniMap;

    /// <summary>
    /// Inspector switch: when set, Update wipes every PlayerPrefs key and clears the flag.
    /// </summary>
    public bool DeleteAllPlayerPrefs;
    private int previousLevelCount;
    private int previousFailCount;
    /// <summary>
    /// Both final counts stay 0 until a completion or failure in this scene instance, so Update
    /// matches no threshold before then.
    /// </summary>
    private int finalLevelCount;
    private int finalFailCount;
    /// <summary>
    /// Completion and failure counts at which an achievement reaches 100 percent; each is also a
    /// divisor for the progress percentage.
    /// </summary>
    int novice = 5; int enthusiast = 20; int expert = 50;
    int flunked = 5; int fatal = 20; int catastrophe = 50;


    void Awake()
	{
		ConsoliGSSUtills.showBanner ();
		selectedLevel_Prefs = PlayerPrefs.GetInt ("Selected_level",1);
		unlockedLevel_Prefs = PlayerPrefs.GetInt ("unlockLevel", 1);
		// Time.timeScale is global and survives scene loads. A level reached through
		// next_button_pressed would otherwise start at the near-zero scale left by the completion
		// screen.
		Time.timeScale = 1f;
		PlayerPrefs.SetInt ("ChartBoastPart", 1);
		// Level numbers index totalLevels directly, so the entry for level 1 is totalLevels[1].
		if (selectedLevel_Prefs <= totalLevels.Length) {
			loadNextLevel (selectedLevel_Prefs);
		}
		// Levels 1 to 10 get a fixed starting health; any other level keeps the value already on
		// RobotController.
		if (selectedLevel_Prefs == 1) {
			MyRobot.GetComponent<RobotController> ().currentHealth = 400;
		} else if (selectedLevel_Prefs == 2) {
			MyRobot.GetComponent<RobotController> ().currentHealth = 600;
		} else if (selectedLevel_Prefs == 3) {
			MyRobot.GetComponent<RobotController> ().currentHealth = 800;
		} else if (selectedLevel_Prefs == 4) {
			MyRobot.GetComponent<RobotController> ().currentHealth = 900;
		} else if (selectedLevel_Prefs == 5) {
			MyRobot.GetComponent<RobotController> ().currentHealth = 800;
		} else if (selectedLevel_Prefs == 6) {
			MyRobot.GetComponent<RobotController> ().currentHealth = 900;
		} else if (selectedLevel_Prefs == 7) {
			MyRobot.GetComponent<RobotController> ().currentHealth = 1200;
		} else if (selectedLevel_Prefs == 8) {
			MyRobot.GetComponent<RobotController> ().currentHealth = 900;
		} else if (selectedLevel_Prefs == 9) {
			MyRobot.GetComponent<RobotController> ().currentHealth = 900;
		} else if (selectedLevel_Prefs == 10) {
			MyRobot.GetComponent<RobotController> ().currentHealth =1000;
			// Only level 10 also changes HealthManager.totalHealth.
			MyRobot.GetComponent<HealthManager>().totalHealth = 300;
		}

		StartCoroutine (loadScreenDisplay ());
    }

    /// <summary>
    /// Reads the level number from PlayerPrefs again rather than from selectedLevel_Prefs. Both
    /// hold the same value after Awake.
    /// </summary>
    void Start()
    {   
        GameAnalytics.Initialize();
        GameAnalytics.NewProgressionEvent(GAProgressionStatus.Start, "Level", PlayerPrefs.GetInt("Selected_level", 1));
    }
    /// <summary>
    /// Each branch matches only on the call that brings the count to its value. For example, on
    /// level 3 the kill that leaves TotalEnemies[2] at 2 disables the weapon controls and minimap,
    /// shows the punch message, and turns on children 0 and 1 of the current level object.
    /// </summary>
    public void EnemyDecrese()
	{
		// No lower bound applies, so calls after the count reaches zero push it negative.
		TotalEnemies [selectedLevel_Prefs - 1]--;




        if (selectedLevel_Prefs == 3 && TotalEnemies[selectedLevel_Prefs - 1] == 2)
        {
            FiringControls.SetActive(false);
            FireRocket.SetActive(false);
            weaponsStuff.SetActive(false);
            MiniMap.SetActive(false);
            display_objective_dailoug("NO MORE WEAPONS NOW, LET'S PUNCH YOUR WAY TO VICTORY");
            // totalLevels[selectedLevel_Prefs] is the same object Awake activated, so these
            // children belong to the current level.
            totalLevels[selectedLevel_Prefs].transform.GetChild(0).gameObject.SetActive(true);
            totalLevels[selectedLevel_Prefs].transform.GetChild(1).gameObject.SetActive(true);
        }
        else if (selectedLevel_Prefs == 4 && TotalEnemies[selectedLevel_Prefs - 1] == 3)
        {
            FiringControls.SetActive(false);
            FireRocket.SetActive(false);
            weaponsStuff.SetActive(false);
            MiniMap.SetActive(false);
            display_objective_dailoug("NO MORE WEAPONS NOW, LET'S PUNCH YOUR WAY TO VICTORY");
            totalLevels[selectedLevel_Prefs].transform.GetChild(0).gameObject.SetActive(true);
            totalLevels[selectedLevel_Prefs].transform.GetChild(1).gameObject.SetActive(true);
            totalLevels[selectedLevel_Prefs].transform.GetChild(2).gameObject.SetActive(true);
        }
        else if (selectedLevel_Prefs == 5 && TotalEnemies[selectedLevel_Prefs - 1] == 2)
        {
            FiringControls.SetActive(false);
            FireRocket.SetActive(false);
            weaponsStuff.SetActive(false);
            MiniMap.SetActive(false);
            display_objective_dailoug("NO MORE WEAPONS NOW, LET'S PUNCH YOUR WAY TO VICTORY");
            totalLevels[selectedLevel_Prefs].transform.GetChild(0).gameObject.SetActive(true);
            totalLevels[selectedLevel_Prefs].transform.GetChild(1).gameObject.SetActive(true);
        }
        else if (selectedLevel_Prefs == 6 && TotalEnemies[selectedLevel_Prefs - 1] == -1)
		{
			FiringControls.SetActive(false);
			FireRocket.SetActive(false);
			weaponsStuff.SetActive(false);
			MiniMap.SetActive(false);
			display_objective_dailoug ("NO MORE WEAPONS NOW, LET'S PUNCH YOUR WAY TO VICTORY");
			totalLevels[selectedLevel_Prefs].transform.GetChild (0).gameObject.SetActive (true);
			totalLevels[selectedLevel_Prefs].transform.GetChild (1).gameObject.SetActive (true);
			totalLevels[selectedLevel_Prefs].transform.GetChild (2).gameObject.SetActive (true);
		} else if (selectedLevel_Prefs == 7 && TotalEnemies [selectedLevel_Prefs - 1] == -1) {
			FiringControls.SetActive(false);
			FireRocket.SetActive(false);
			weaponsStuff.SetActive(false);
			MiniMap.SetActive(false);
			display_objective_dailoug ("NO MORE WEAPONS NOW, LET'S PUNCH YOUR WAY TO VICTORY");
			totalLevels[selectedLevel_Prefs].transform.GetChild (0).gameObject.SetActive (true);
			totalLevels[selectedLevel_Prefs].transform.GetChild (1).gameObject.SetActive (true);
			totalLevels[selectedLevel_Prefs].transform.GetChild (2).gameObject.SetActive (true);
		} else if (selectedLevel_Prefs == 8 && TotalEnemies [selectedLevel_Prefs - 1] == 5) {
			FiringControls.SetActive(false);
			FireRocket.SetActive(false);
			weaponsStuff.SetActive(false);
			MiniMap.SetActive(false);
			display_objective_dailoug ("NO MORE WEAPONS NOW, LET'S PUNCH YOUR WAY TO VICTORY");
			totalLevels[selectedLevel_Prefs].transform.GetChild (0).gameObject.SetActive (true);
			totalLevels[selectedLevel_Prefs].transform.GetChild (1).gameObject.SetActive (true);
			totalLevels[selectedLevel_Prefs].transform.GetChild (2).gameObject.SetActive (true);
			totalLevels[selectedLevel_Prefs].transform.GetChild (3).gameObject.SetActive (true);
			totalLevels[selectedLevel_Prefs].transform.GetChild (4).gameObject.SetActive (true);
		} else if (selectedLevel_Prefs == 9 && TotalEnemies [selectedLevel_Prefs - 1] == 3) {
			FiringControls.SetActive(false);
			FireRocket.SetActive(false);
			weaponsStuff.SetActive(false);
			MiniMap.SetActive(false);
			display_objective_dailoug ("NO MORE WEAPONS NOW, LET'S PUNCH YOUR WAY TO VICTORY");
			totalLevels[selectedLevel_Prefs].transform.GetChild (0).gameObject.SetActive (true);
			totalLevels[selectedLevel_Prefs].transform.GetChild (1).gameObject.SetActive (true);
			totalLevels[selectedLevel_Prefs].transform.GetChild (2).gameObject.SetActive (true);
		} else if (selectedLevel_Prefs == 10 && TotalEnemies [selectedLevel_Prefs - 1] == 5) {
			FiringControls.SetActive(false);
			FireRocket.SetActive(false);
			weaponsStuff.SetActive(false);
			MiniMap.SetActive(false);
			display_objective_dailoug ("NO MORE WEAPONS NOW, LET'S PUNCH YOUR WAY TO VICTORY");
			totalLevels[selectedLevel_Prefs].transform.GetChild (0).gameObject.SetActive (true);
			totalLevels[selectedLevel_Prefs].transform.GetChild (1).gameObject.SetActive (true);
			totalLevels[selectedLevel_Prefs].transform.GetChild (2).gameObject.SetActive (true);
			totalLevels[selectedLevel_Prefs].transform.GetChild (3).gameObject.SetActive (true);
			totalLevels[selectedLevel_Prefs].transform.GetChild (4).gameObject.SetActive (true);
		}
			

		// Checked after the weapon branches. Any further call at zero or below is absorbed by the
		// guard in level_complete_dailoug.
		if (TotalEnemies [selectedLevel_Prefs - 1] == 0) {

			level_complete_dailoug ();
		}
	}
	
	
	/// <summary>
	/// WaitForSeconds uses scaled time, so a pause during these waits stretches them almost
	/// indefinitely.
	/// </summary>
	IEnumerator loadScreenDisplay()
	{
		loadingScreenObject.SetActive (true);
		yield return new WaitForSeconds(2f);
		loadingScreenObject.SetActive (false);
	
			// Levels other than 1 and 2 show their objective as soon as the loading screen hides.
			// Levels 1 and 2 wait 10 more seconds.
			if (selectedLevel_Prefs != 1 && selectedLevel_Prefs != 2) {
				display_objective_dailoug ();
			}
		
		if (selectedLevel_Prefs == 1) {
			yield return new WaitForSeconds(10f);
			display_objective_dailoug ();
		} 
		if (selectedLevel_Prefs == 2) {
			yield return new WaitForSeconds (10f);
			display_objective_dailoug ();
		} 
    }
    /// <summary>
    /// Runs every frame, so an achievement is submitted again on each frame while its count
    /// matches. Because of the else-if chain, fail thresholds are checked only when finalLevelCount
    /// is not novice, enthusiast or expert.
    /// </summary>
    void Update()
    {
        // finalLevelCount takes precedence: while it equals 5, 20 or 50, no failure threshold is
        // checked in that frame.
        if (finalLevelCount == novice)
        {
            KTGameCenter.SharedCenter().SubmitAchievement(100, "RobotWarHeroesHero", true);
        }
        else if (finalLevelCount == enthusiast)
        {
            KTGameCenter.SharedCenter().SubmitAchievement(100, "RobotWarHeroesIcon", true);
        }
        else if (finalLevelCount == expert)
        {
            KTGameCenter.SharedCenter().SubmitAchievement(100, "RobotWarHeroesLegend", true);
        }
        else if (finalFailCount == flunked)
        {
            KTGameCenter.SharedCenter().SubmitAchievement(100, "RobotWarHeroesFlunked", true);
        }
        else if (finalFailCount == fatal)
        {
            KTGameCenter.SharedCenter().SubmitAchievement(100, "RobotWarHeroesFatalityAdvisor", true);
        }
        else if (finalFailCount == catastrophe)
        {
            KTGameCenter.SharedCenter().SubmitAchievement(100, "RobotWarHeroesCatastropheKing", true);
        }
        // Blocked once the level has ended, so the pause panel cannot open over the complete or
        // fail panel.
        if (Input.GetKeyDown(KeyCode.Escape) && !level_complete_or_fail_event)
		{
			pause_game_play();	
		}
		// Inspector test flags are cleared before the call, so each one triggers a single call.
		if(level_complete_test)
		{
			level_complete_test = false;
			level_complete_dailoug();
		}
		if(level_fail_test)
		{
			level_fail_test = false;
			level_fail_dailoug();
		}
		if(DeleteAllPlayerPrefs)
		{
			DeleteAllPlayerPrefs = false;
			PlayerPrefs.DeleteAll();
		}
		
	}

	public void rateUSButton(string url)
	{
		Application.OpenURL(url);
	}
	
	public void hide_all_game_play_buttons()
	{ 
		gp_1.SetActive(false);
		gp_2.SetActive(false);
	}
	
	public void show_all_game_play_buttons()
	{

		gp_1.SetActive(true);
		gp_2.SetActive(true);
	}
	
	/// <summary>
	/// Both overloads write to the Text on child 0 of the dialog's child 1. This one picks a
	/// message by level, and the other takes the message as an argument.
	/// </summary>
	void display_objective_dailoug()
	{
		objective_dailoug.SetActive(true);
		objective_text();
	}
	void display_objective_dailoug(string objective)
    {
		objective_dailoug.SetActive(true);
		objective_dailoug.transform.GetChild(1).GetChild(0).GetComponent<Text>().text = objective;
	}
	/// <summary>
	/// Levels above 10 match no branch and leave the dialog's previous text in place.
	/// </summary>
	void objective_text()
	{
		if (selectedLevel_Prefs == 1) {
			objective_dailoug.transform.GetChild (1).GetChild (0).GetComponent<Text> ().text = "DRIVE TO THE MARKED LOCATION AND TRANSFORM TO BATTLE" +
				" THE EVIL ROBOT!";
		}
		if (selectedLevel_Prefs == 2) {
			objective_dailoug.transform.GetChild (1).GetChild (0).GetComponent<Text> ().text = "MOVE AHEAD AND BATTLE IT OUT WITH YOUR NEXT TARGET!";
		}
		if (selectedLevel_Prefs == 3) {
			objective_dailoug.transform.GetChild (1).GetChild (0).GetComponent<Text> ().text = "THE WAR IS NOT OVER YET, LET'S CONTINUE THE ONSLAUGHT!";
		}
		if (selectedLevel_Prefs == 4) {
			objective_dailoug.transform.GetChild (1).GetChild (0).GetComponent<Text> ().text = "DRIVE TO THE AFFECTED AREA AND ELIMINATE THE ROBOTS!";
		}
		if (selectedLevel_Prefs == 5) {
			objective_dailoug.transform.GetChild (1).GetChild (0).GetComponent<Text> ().text = "EVIL ROBOTS ARE NOW EQUIPPED WITH WEAPONS. LET'S HIT BACK HARD!";
		}
		if (selectedLevel_Prefs == 6) {
			objective_dailoug.transform.GetChild (1).GetChild (0).GetComponent<Text> ().text = "MORE EVIL ROBOTS, LET'S TAKE THEM ALL OUT!";
		}
		if (selectedLevel_Prefs == 7) {
			objective_dailoug.transform.GetChild (1).GetChild (0).GetComponent<Text> ().text = "LIBERATE THE CITY AND ELIMINATE THE ROBOT RESISTANCE!";
		}
		if (selectedLevel_Prefs == 8) {
			objective_dailoug.transform.GetChild (1).GetChild (0).GetComponent<Text> ().text = "THE CITY IS UNDER ATTACK, DEFEND THE CITY AT ANY COST!";
		}
		if (selectedLevel_Prefs == 9) {
			objective_dailoug.transform.GetChild (1).GetChild (0).GetComponent<Text> ().text = "MORE EVIL ROBOTS, LET'S TAKE THEM ALL OUT!";
		}
		if (selectedLevel_Prefs == 10) {
			objective_dailoug.transform.GetChild (1).GetChild (0).GetComponent<Text> ().text = "THE CITY IS UNDER ATTACK, DEFEND THE CITY AT ANY COST!";
		}
	}

	
	/// <summary>
	/// The buttons appear after 2 seconds of scaled time, so pausing during that delay also delays
	/// them.
	/// </summary>
	public void Ok_dailoug_pressed()
	{
		objective_dailoug.SetActive(false);
		MiniMap.SetActive(true);
		StartCoroutine(show_game_play_buttons_after(2f));
		
	}
	
	IEnumerator show_game_play_buttons_after(float delay)
	{
		
		
		yield return new WaitForSeconds(delay);
				show_all_game_play_buttons();
		
		
	}

	/// <summary>
	/// Requires a scene object named Button Sound that has an AudioSource; otherwise
	/// GameObject.Find returns null and the call throws.
	/// </summary>
	public void pause_game_play()
	{
		MiniMap.SetActive (false);
		GameObject.Find("Button Sound").GetComponent<AudioSource>().Play();
        ConsoliGSSUtills.showAd(2);
        admob.showbanner();
		touchScreenImage.SetActive (false);
		hide_all_game_play_buttons();
		// Sets the scale to a tiny positive value rather than zero, so scaled time nearly stops.
		Time.timeScale = 0.0000001f;	
		pause_dailoug.SetActive(true);
	}
	
	/// <summary>
	/// Undoes pause_game_play: restores the minimap, touch image and buttons, hides the banner, and
	/// sets the time scale back to 1.
	/// </summary>
	public void resume_game_play()
	{
		MiniMap.SetActive (true);
        admob.hidebanner();
		touchScreenImage.SetActive (true);
		show_all_game_play_buttons();
		Time.timeScale = 1f;	
		pause_dailoug.SetActive(false);
	}
	
	/// <summary>
	/// The time scale is reset before the scene reloads, because it would otherwise carry the
	/// frozen value into the new scene.
	/// </summary>
	public void restart_game_play()
	{
		
		Time.timeScale = 1f;	
		Application.LoadLevel(Application.loadedLevelName);
        admob.hidebanner();
    }
	
	public void home()
	{
		
		Time.timeScale = 1f;	
		Application.LoadLevel("Main_Menu");
        admob.hidebanner();
    }


	
	public void not_now_rate()
	{
		level_complete.SetActive(true);
    }
    public AdmobBanner admob;
    /// <summary>
    /// Hides the minimap on every call, but the rest runs only if the level has not already
    /// completed or failed.
    /// </summary>
    public void level_fail_dailoug()
	{
		MiniMap.SetActive (false);
		if(!level_complete_or_fail_event)
		{
            ConsoliGSSUtills.showAd(2);
            admob.showbanner();
			GameAnalytics.NewProgressionEvent (GAProgressionStatus.Fail, "Level", PlayerPrefs.GetInt ("Selected_level", 1));

            // Set before the UI and sound work so that any repeat call, whether a fail or a
            // complete, is ignored.
            level_complete_or_fail_event = true;
			GP_sound.SetActive(false);
			GameObject.Find("Level Fail Sound").GetComponent<AudioSource>().Play();
			hide_all_game_play_buttons();
			touchScreenImage.SetActive (false);
			Handheld.Vibrate();
			Time.timeScale = 0.0000001f;
			level_fail.SetActive(true);
			showAds();
			// Requires an object named Count Up that has a receiver for StopTimer; SendMessage
			// with its default options reports an error if no receiver is found.
			GameObject.Find ("Count Up").SendMessage ("StopTimer");
            // The saved FailCount adds one per failure across sessions.
            previousFailCount = PlayerPrefs.GetInt("FailCount", 0);
            finalFailCount = previousFailCount + 1;
            Debug.Log("final level count-------" + finalFailCount);
            PlayerPrefs.SetInt("FailCount", finalFailCount);
            // Progress is integer division scaled to 100 and is not capped. For example, the 7th
            // fail submits 700/5 = 140, 700/20 = 35 and 700/50 = 14.
            KTGameCenter.SharedCenter().SubmitAchievement(finalFailCount*100/flunked, "RobotWarHeroesFlunked", false);
            KTGameCenter.SharedCenter().SubmitAchievement(finalFailCount * 100 / fatal, "RobotWarHeroesFatalityAdvisor", false);
            KTGameCenter.SharedCenter().SubmitAchievement(finalFailCount * 100 / catastrophe, "RobotWarHeroesCatastropheKing", false);

        }
    }

	/// <summary>
	/// A complete after a fail, or a second complete, is ignored because level_complete_or_fail_event
	/// is set by either path. The minimap is hidden in every case.
	/// </summary>
	public void level_complete_dailoug()
	{
		
		MiniMap.SetActive (false);
        if (!level_complete_or_fail_event)
        {
            ConsoliGSSUtills.showAd(2);
            admob.showbanner();
			GameAnalytics.NewProgressionEvent (GAProgressionStatus.Complete, "Level", PlayerPrefs.GetInt ("Selected_level",1));

			level_complete_or_fail_event = true;
			touchScreenImage.SetActive (false);
			// Unlocks the next level only when the player is on the highest unlocked level. With
			// selected 4 and unlocked 4 it becomes 5; replaying level 2 leaves it at 4.
			if (PlayerPrefs.GetInt("Selected_level", 1) == PlayerPrefs.GetInt("unlockLevel", 1)) {
				PlayerPrefs.SetInt ("unlockLevel", PlayerPrefs.GetInt ("unlockLevel", 1) + 1);
				unlockedLevel_Prefs = PlayerPrefs.GetInt ("unlockLevel", 1);
			}
		
			Handheld.Vibrate();
			GameObject.Find("Level Complete Sound").GetComponent<AudioSource>().Play();
			hide_all_game_play_buttons();
			
			Time.timeScale = 0.0000001f;
            // Both branches activate level_complete, so the rateDialoug_show value does not change
            // what is shown here.
            if (PlayerPrefs.GetInt("Selected_level", 1) == 3 && PlayerPrefs.GetInt("rateDialoug_show") != 1)
            {
                
                level_complete.SetActive(true);
            }
			else
			{
				level_complete.SetActive(true);
			}
			showAds();
			GameObject.Find ("Count Up").SendMessage ("StopTimer");
            // Counts completions across sessions in the saved LevelsCount key.
            previousLevelCount = PlayerPrefs.GetInt("LevelsCount", 0);
            finalLevelCount = previousLevelCount+1;
            Debug.Log("final level count-------"+finalLevelCount);
            PlayerPrefs.SetInt("LevelsCount", finalLevelCount);
            // For example, the 3rd completion submits 300/5 = 60, 300/20 = 15 and 300/50 = 6. When
            // the count reaches 5, Update also submits the first achievement as complete.
            KTGameCenter.SharedCenter().SubmitAchievement(finalLevelCount*100/novice, "RobotWarHeroesHero", false);
            KTGameCenter.SharedCenter().SubmitAchievement(finalLevelCount * 100 / enthusiast, "RobotWarHeroesIcon", false);
            KTGameCenter.SharedCenter().SubmitAchievement(finalLevelCount * 100 / expert, "RobotWarHeroesLegend", false);

        }
    }
	/// <summary>
	/// Loads build index 1 for the next level, with Selected_level already raised. It does not
	/// reset the time scale; the next scene's Awake does that.
	/// </summary>
	public void next_button_pressed()
	{
        Debug.LogError("selectedLevel_Prefs " + selectedLevel_Prefs);
        Debug.LogError("totalLevels " + totalLevels.Length);
        GameObject.Find("Button Sound").GetComponent<AudioSource>().Play();
        admob.hidebanner();
        // Uses Length - 1 because level numbers index totalLevels directly. For example, with 11
        // entries, level 9 advances to 10, while level 10 goes to build index 0.
        if (selectedLevel_Prefs < totalLevels.Length - 1) { 
		PlayerPrefs.SetInt ("Selected_level",PlayerPrefs.GetInt ("Selected_level",1) + 1);
			selectedLevel_Prefs = PlayerPrefs.GetInt ("Selected_level",1);
			Application.LoadLevel(1);
		}
		else
		{
			// Leaves these PlayerPrefs values for the scene at build index 0 before loading it.
			PlayerPrefs.SetString("Coming_From_GP","Yes");
            PlayerPrefs.SetInt("ChartBoastPart", 0);
            Application.LoadLevel(0);
		}
	}
	
	/// <summary>
	/// Does no bounds check, so levelNumber must be below totalLevels.Length.
	/// </summary>
	void loadNextLevel(int levelNumber)
	{
		totalLevels[levelNumber].SetActive(true); 
	}
	/// <summary>
	/// Shows no ad itself. It only sets the ChartBoastPart key to 1 on its first call per instance.
	/// </summary>
	void showAds()
	{
		if(!displayAdsOnce)
		{	
			displayAdsOnce = true;
                PlayerPrefs.SetInt ("ChartBoastPart", 1);

		}
	}
}
