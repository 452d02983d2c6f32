using System.Linq;
using GameAnalyticsSDK;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The gameplay jobs, through the example's GamePlay scene and its typed commands.</summary>
public class GameplayTests
{
	/// <summary>
	/// The objective text that the level 3 test expects after its second defeated enemy, when the
	/// weapons are taken away.
	/// </summary>
	const string NoMoreWeapons = "NO MORE WEAPONS NOW, LET'S PUNCH YOUR WAY TO VICTORY";

	/// <summary>
	/// Scores and Achievements belong to the one shared KTGameCenter, so without this, entries from
	/// an earlier test would be counted by Assert.Single and Count.
	/// </summary>
	public GameplayTests()
	{
		PlayerPrefs.DeleteAll();
		GameAnalytics.Events.Clear();
		KTGameCenter.SharedCenter().Scores.Clear();
		KTGameCenter.SharedCenter().Achievements.Clear();
	}

	/// <summary>
	/// Program.Start writes the level into Selected_level and unlockLevel, loads GamePlay and runs
	/// one 1/30 s frame, so the handler has already had its Awake and Start.
	/// </summary>
	static Gameplay_Script_Handler Play(int level)
	{
		Program.Start("GamePlay", level.ToString());
		return GameObject.Find("Gameplay").GetComponent<Gameplay_Script_Handler>();
	}

	/// <summary>
	/// Child 1 of the dialog is Objective Panel (child 0 is Objective Title), and its child 0 holds
	/// the Text, as BuildGamePlay lays them out.
	/// </summary>
	static string ObjectiveText(Gameplay_Script_Handler handler) => handler.objective_dailoug.transform.GetChild(1).GetChild(0).GetComponent<Text>().text;

	[Fact]
	public void LevelStartShowsTheLevelItsHealthTheLoadingScreenThenTheObjective()
	{
		var handler = Play(10);
		Assert.True(handler.totalLevels[10].activeSelf);
		Assert.Equal(1000, handler.MyRobot.GetComponent<RobotController>().currentHealth);
		Assert.Equal(300, handler.MyRobot.GetComponent<HealthManager>().totalHealth);
		Assert.Equal((GAProgressionStatus.Start, "Level", 10), GameAnalytics.Events.Single());
		// wait 1.9 runs 57 frames, so about 1.93 s have passed since the load. wait 0.2 adds 6
		// more, about 2.13 s, so the loading screen must go between the two.
		Program.Command("wait 1.9");
		Assert.True(handler.loadingScreenObject.activeSelf);
		Program.Command("wait 0.2");
		Assert.False(handler.loadingScreenObject.activeSelf);
		Assert.True(handler.objective_dailoug.activeSelf);
		Assert.Equal("THE CITY IS UNDER ATTACK, DEFEND THE CITY AT ANY COST!", ObjectiveText(handler));

		// Level 1 gets a fresh handler. Its objective is still hidden at about 2.13 s and shown by
		// about 12.13 s.
		handler = Play(1);
		Assert.Equal(400, handler.MyRobot.GetComponent<RobotController>().currentHealth);
		Program.Command("wait 2.1");
		Assert.False(handler.objective_dailoug.activeSelf);
		Program.Command("wait 10");
		Assert.True(handler.objective_dailoug.activeSelf);
		Assert.StartsWith("DRIVE TO THE MARKED LOCATION", ObjectiveText(handler));
	}

	[Fact]
	public void ObjectiveOkHidesTheDialogAndBringsTheButtonsBackAfterTwoSeconds()
	{
		var handler = Play(3);
		Program.Command("wait 2.1");
		Program.Command("Ok_dailoug_pressed");
		Assert.False(handler.objective_dailoug.activeSelf);
		Assert.True(handler.MiniMap.activeSelf);
		Assert.False(handler.gp_1.activeSelf);
		Program.Command("wait 2.1");
		Assert.True(handler.gp_1.activeSelf && handler.gp_2.activeSelf);
	}

	[Fact]
	public void EnemiesDefeatedTakeTheWeaponsAtTheLevelsCountThenCompleteAtZero()
	{
		var handler = Play(3);
		// Level 3 starts with 4 enemies, the table's third entry: the second defeat takes the
		// weapons, and the fourth opens the complete panel.
		Program.Command("EnemyDecrese");
		Assert.True(handler.FiringControls.activeSelf);
		Program.Command("EnemyDecrese");
		Assert.False(handler.FiringControls.activeSelf || handler.FireRocket.activeSelf || handler.weaponsStuff.activeSelf || handler.MiniMap.activeSelf);
		Assert.Equal(NoMoreWeapons, ObjectiveText(handler));
		Assert.True(handler.totalLevels[3].transform.GetChild(1).gameObject.activeSelf);
		Assert.False(handler.totalLevels[3].transform.GetChild(2).gameObject.activeSelf);
		Assert.False(handler.level_complete.activeSelf);
		Program.Command("EnemyDecrese");
		Program.Command("EnemyDecrese");
		Assert.True(handler.level_complete.activeSelf);
	}

	[Fact]
	public void PauseByButtonOrEscapeAndResume()
	{
		var handler = Play(3);
		Program.Command("pause_game_play");
		Assert.True(handler.pause_dailoug.activeSelf);
		Assert.True(Time.timeScale < 0.001f);
		Program.Command("resume_game_play");
		Assert.False(handler.pause_dailoug.activeSelf);
		Assert.Equal(1f, Time.timeScale);
		Program.Command("escape");
		Assert.True(handler.pause_dailoug.activeSelf);
		Program.Command("resume_game_play");
		// Once the fail panel is open, escape no longer opens the pause panel.
		Program.Command("level_fail_dailoug");
		Program.Command("escape");
		Assert.False(handler.pause_dailoug.activeSelf);
	}

	[Fact]
	public void LevelFailOnceStopsTheTimerAndIgnoresALaterFailOrComplete()
	{
		var handler = Play(3);
		Program.Command("level_fail_dailoug");
		Assert.True(handler.level_fail.activeSelf);
		Assert.True(Time.timeScale < 0.001f);
		Assert.Equal(1, PlayerPrefs.GetInt("FailCount"));
		Assert.True(PlayerPrefs.GetFloat("finalScore") > 0);
		// The second fail and the complete are ignored: FailCount stays 1, LevelsCount 0, and a
		// single leaderboard score is kept.
		Program.Command("level_fail_dailoug");
		Program.Command("level_complete_dailoug");
		Assert.Equal(1, PlayerPrefs.GetInt("FailCount"));
		Assert.False(handler.level_complete.activeSelf);
		Assert.Equal(0, PlayerPrefs.GetInt("LevelsCount"));
		Assert.Single(KTGameCenter.SharedCenter().Scores);
	}

	[Fact]
	public void LevelCompleteUnlocksTheNextLevelOnlyFromTheHighestUnlocked()
	{
		var handler = Play(3);
		// unlockLevel is 3 from Play, so completing level 3 raises it to 4. Hero at 20 percent
		// fits one complete out of the five at which the fifth-complete test sees 100.
		Program.Command("level_complete_dailoug");
		Assert.True(handler.level_complete.activeSelf);
		Assert.Equal(4, PlayerPrefs.GetInt("unlockLevel"));
		Assert.Equal(1, PlayerPrefs.GetInt("LevelsCount"));
		Assert.Contains(("RobotWarHeroesHero", 20, false), KTGameCenter.SharedCenter().Achievements);
		Assert.Contains(("RobotWarHeroesIcon", 5, false), KTGameCenter.SharedCenter().Achievements);
		Assert.Contains(("RobotWarHeroesLegend", 2, false), KTGameCenter.SharedCenter().Achievements);

		// Prefs survive Play, so LevelsCount counts on to 2. With unlockLevel above the finished
		// level 2, it stays 4.
		Play(2);
		PlayerPrefs.SetInt("unlockLevel", 4);
		Program.Command("level_complete_dailoug");
		Assert.Equal(4, PlayerPrefs.GetInt("unlockLevel"));
		Assert.Equal(2, PlayerPrefs.GetInt("LevelsCount"));
	}

	[Fact]
	public void NextLoadsTheFollowingLevelOrAfterTheLastTheMenu()
	{
		Play(3);
		Program.Command("next_button_pressed");
		// The load happens at the end of the command's frame, so the new scene's scripts only
		// start during this wait, and the old handler reference is stale.
		Program.Command("wait 0.1");
		var handler = GameObject.Find("Gameplay").GetComponent<Gameplay_Script_Handler>();
		Assert.Equal(4, PlayerPrefs.GetInt("Selected_level"));
		Assert.True(handler.totalLevels[4].activeSelf);
		Assert.Equal(900, handler.MyRobot.GetComponent<RobotController>().currentHealth);

		Play(10);
		Program.Command("next_button_pressed");
		Assert.Equal("Main_Menu", Application.loadedLevelName);
		Assert.Equal("Yes", PlayerPrefs.GetString("Coming_From_GP"));
	}

	[Fact]
	public void RestartReloadsTheSceneAndHomeLoadsTheMenu()
	{
		var handler = Play(3);
		Program.Command("EnemyDecrese");
		// The reload runs at the end of this command's frame, so Find already returns the rebuilt
		// handler, back at 4 enemies after one defeat.
		Program.Command("restart_game_play");
		var reloaded = GameObject.Find("Gameplay").GetComponent<Gameplay_Script_Handler>();
		Assert.NotSame(handler, reloaded);
		Assert.Equal("GamePlay", Application.loadedLevelName);
		Assert.Equal(4, reloaded.TotalEnemies[2]);
		Program.Command("home");
		Assert.Equal("Main_Menu", Application.loadedLevelName);
	}

	[Fact]
	public void TheFifthCompleteSendsTheFirstMilestoneOnEveryFrameAfter()
	{
		Play(3);
		PlayerPrefs.SetInt("LevelsCount", 4);
		Program.Command("level_complete_dailoug");
		// The complete command's frame plus the three frames of wait 0.1 make four frames, and
		// each one sends Hero at 100 with its banner.
		Program.Command("wait 0.1");
		Assert.Equal(4, KTGameCenter.SharedCenter().Achievements.Count(a => a == ("RobotWarHeroesHero", 100, true)));
	}

	[Fact]
	public void InspectorTestTogglesOpenTheCompleteAndFailPanelsOnce()
	{
		var handler = Play(3);
		// The field is set by reflection before the command's frame, and in that frame the panel
		// opens and the flag is cleared.
		Program.Command("level_fail_test=true");
		Assert.True(handler.level_fail.activeSelf);
		Assert.False(handler.level_fail_test);

		handler = Play(3);
		Program.Command("level_complete_test=true");
		// Three more frames run with the complete panel open, yet only one Complete event is
		// logged.
		Program.Command("wait 0.1");
		Assert.True(handler.level_complete.activeSelf);
		Assert.Single(GameAnalytics.Events, e => e.status == GAProgressionStatus.Complete);
	}

	[Fact]
	public void RateUsOpensTheStoreAddress()
	{
		Play(3);
		// Without an equals sign, the command is sent as a message, with the text after the first
		// space as its argument.
		Assert.Contains("URL opened: https://store.example/app", ScriptTests.Output(() => Program.Command("rateUSButton https://store.example/app")));
	}

	[Fact]
	public void DeleteAllPlayerPrefsToggleDeletesTheSavedPrefsOnce()
	{
		var handler = Play(3);
		PlayerPrefs.SetInt("LevelsCount", 7);
		Program.Command("DeleteAllPlayerPrefs=true");
		Assert.Equal(0, PlayerPrefs.GetInt("LevelsCount"));
		Assert.False(handler.DeleteAllPlayerPrefs);
	}
}
