/*
 * Runs the splash scripts and CountUp on their own, through Program.Start or small scene tables
 * given to Engine, and reads the console output and the shared leaderboard lists. The constructor
 * resets the static state that earlier tests may have left behind.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine state is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class ScriptTests
{
	public ScriptTests()
	{
		PlayerPrefs.DeleteAll();
		KTGameCenter.SharedCenter().Scores.Clear();
		KTGameCenter.SharedCenter().Achievements.Clear();
		// Time.timeScale is static and the CountUp test sets it to 0.5, so each test restarts at
		// 1.
		Time.timeScale = 1f;
	}

	/// <summary>What the run prints: what a device would show or sound.</summary>
	internal static string Output(Action run)
	{
		var writer = new StringWriter();
		var standard = Console.Out;
		Console.SetOut(writer);
		// Console.Out is restored in finally, so a run that throws does not leave later output
		// captured.
		try
		{
			run();
		}
		finally
		{
			Console.SetOut(standard);
		}
		return writer.ToString();
	}

	[Fact]
	public void GameSplashPlaysItsVideoThenLoadsTheMenuAfterItsWait()
	{
		Assert.Contains("movie: intro.mp4", Output(() => Program.Start("Splash", "intro.mp4")));
		// The first frame started the splash's wait. At 0.005 s it has not ended; by 0.011 s the
		// menu has loaded at the end of the frame.
		Engine.Frame(0.005f);
		Assert.Equal("Splash", Application.loadedLevelName);
		Engine.Frame(0.006f);
		Assert.Equal("Main_Menu", Application.loadedLevelName);
	}

	[Fact]
	public void SplashVideoPlaysTheFirstFlagsMovieThenLoadsTheMenuAfterThreeSeconds()
	{
		Engine.SetScenes(("Main_Menu", () => { }), ("SplashVideo", () =>
		{
			var splash = new GameObject("SplashVideo").AddComponent<SplashVideo>();
			splash.whiplash = splash.pelderix = true;
		}));
		Engine.Load("SplashVideo");
		string movies = Output(() => Engine.Frame(0.1f));
		Assert.Contains("movie: Whiplash.mp4", movies);
		Assert.DoesNotContain("PELDERIX", movies);
		// The wait began in the 0.1 s frame. After 2.8 s more it has not ended, and after 3.1 s it
		// has, which brackets three seconds.
		Engine.Frame(2.8f);
		Assert.Equal("SplashVideo", Application.loadedLevelName);
		Engine.Frame(0.3f);
		Assert.Equal("Main_Menu", Application.loadedLevelName);
	}

	static void PlayCountUp(float savedTotal)
	{
		PlayerPrefs.SetFloat("finalScore", savedTotal);
		Engine.SetScenes(("Level", () => new GameObject("Count Up").AddComponent<CountUp>()));
		Engine.Load("Level");
	}

	[Fact]
	public void CountUpSubmitsTheScaledPlayTimeOnceOnTheFrameAfterItStops()
	{
		PlayCountUp(290);
		Time.timeScale = 0.5f;
		// At timeScale 0.5, each of the 20 one-second frames adds 0.5, so 290 plus 10 gives the
		// 300 submitted.
		for (int frame = 0; frame < 20; frame++)
			Engine.Frame(1f);
		GameObject.Find("Count Up").SendMessage("StopTimer");
		Assert.Empty(KTGameCenter.SharedCenter().Scores);
		// Two frames run after StopTimer, yet only one score is kept.
		Engine.Frame(1f);
		Engine.Frame(1f);
		Assert.Equal(("RobotWarHeroesLeaderboard", 300f), KTGameCenter.SharedCenter().Scores.Single());
		Assert.Equal(300f, PlayerPrefs.GetFloat("finalScore"));
		Assert.Equal(new[] { ("RobotWarHeroesRookieAnnihilator", 50, false), ("RobotWarHeroesTalentedAnnihilator", 16, false), ("RobotWarHeroesCompetentAnnihilator", 5, false), ("RobotWarHeroesMasterAnnihilator", 1, false) }, KTGameCenter.SharedCenter().Achievements);
	}

	[Fact]
	public void CountUpPastTheThirdThresholdCompletesTheFirstThreeAchievements()
	{
		// 6000 plus one second at timeScale 1 goes past the third threshold.
		PlayCountUp(6000);
		Engine.Frame(1f);
		GameObject.Find("Count Up").SendMessage("StopTimer");
		Engine.Frame(1f);
		Assert.Equal(new[] { ("RobotWarHeroesRookieAnnihilator", 100, true), ("RobotWarHeroesTalentedAnnihilator", 100, true), ("RobotWarHeroesCompetentAnnihilator", 100, true), ("RobotWarHeroesMasterAnnihilator", 33, false) }, KTGameCenter.SharedCenter().Achievements);
	}
}
