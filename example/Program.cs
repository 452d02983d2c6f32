// The example host: it does Unity's part for the scripts. It gives the engine stand-in the
// build's scenes, loads the one named by the first argument, then runs one frame after each
// typed command.
using System;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
	const float FrameLength = 1f / 30;

	public static void Main(string[] args)
	{
		Start(args);
		for (string line; (line = Console.ReadLine()) != null;)
			Command(line);
	}

	/// <summary>
	/// Splash takes the videoName, SplashVideo the flag to set (Vital, whiplash or pelderix), and
	/// GamePlay an optional level number, put into the prefs as the menu would.
	/// </summary>
	public static void Start(params string[] args)
	{
		string argument = args.Length > 1 ? args[1] : null;
		Engine.SetScenes(
			("Main_Menu", () => { }),
			("GamePlay", BuildGamePlay),
			("Splash", () => new GameObject("Splash").AddComponent<GameSplash>().videoName = argument),
			("SplashVideo", () =>
			{
				var splash = new GameObject("SplashVideo").AddComponent<SplashVideo>();
				splash.Vital = argument == "Vital";
				splash.whiplash = argument == "whiplash";
				splash.pelderix = argument == "pelderix";
			}));
		if (args[0] == "GamePlay" && argument != null)
		{
			PlayerPrefs.SetInt("Selected_level", int.Parse(argument));
			PlayerPrefs.SetInt("unlockLevel", int.Parse(argument));
		}
		Engine.Load(args[0]);
		Engine.Frame(FrameLength);
	}

	/// <summary>
	/// wait S, escape, FIELD=VALUE (an inspector field of Gameplay_Script_Handler), or
	/// METHOD [ARGUMENT] sent to the object with Gameplay_Script_Handler.
	/// </summary>
	public static void Command(string line)
	{
		string[] words = line.Trim().Split(' ', 2);
		string[] field = line.Trim().Split('=', 2);
		var handler = GameObject.Find("Gameplay");
		if (words[0] == "wait")
		{
			// The last of these frames is the one that every command runs.
			for (int frame = 1; frame < Math.Round(double.Parse(words[1]) / FrameLength); frame++)
				Engine.Frame(FrameLength);
		}
		else if (words[0] == "escape")
			Engine.Press(KeyCode.Escape);
		else if (handler == null)
			Debug.LogError("no Gameplay_Script_Handler in this scene");
		else if (field.Length == 2)
		{
			var script = handler.GetComponent<Gameplay_Script_Handler>();
			var info = typeof(Gameplay_Script_Handler).GetField(field[0]);
			info.SetValue(script, Convert.ChangeType(field[1], info.FieldType));
		}
		else
			handler.SendMessage(words[0], words.Length > 1 ? words[1] : null);
		Engine.Frame(FrameLength);
	}

	static GameObject Add(string name, bool active = true, GameObject parent = null)
	{
		var gameObject = new GameObject(name);
		gameObject.SetActive(active);
		gameObject.transform.SetParent(parent?.transform);
		return gameObject;
	}

	/// <summary>The GamePlay scene as it holds the handler and every object it reads.</summary>
	static void BuildGamePlay()
	{
		var handler = Add("Gameplay").AddComponent<Gameplay_Script_Handler>();
		handler.objective_dailoug = Add("Objective Dialog", false);
		Add("Objective Title", true, handler.objective_dailoug);
		Add("Objective Text", true, Add("Objective Panel", true, handler.objective_dailoug)).AddComponent<Text>();
		handler.gp_1 = Add("Gameplay Buttons 1", false);
		handler.gp_2 = Add("Gameplay Buttons 2", false);
		handler.gp_3 = Add("Gameplay Buttons 3");
		handler.loadingScreenObject = Add("Loading Screen", false);
		handler.pause_dailoug = Add("Pause Panel", false);
		handler.level_fail = Add("Level Fail Panel", false);
		handler.level_complete = Add("Level Complete Panel", false);
		handler.totalLevels = new GameObject[11];
		for (int level = 1; level < handler.totalLevels.Length; level++)
		{
			handler.totalLevels[level] = Add("Level " + level, false);
			for (int child = 0; child < 5; child++)
				Add("Level " + level + " Enemy " + child, false, handler.totalLevels[level]);
		}
		handler.TotalEnemies = new[] { 3, 3, 4, 5, 4, 3, 3, 7, 5, 7 };
		handler.MyRobot = Add("MyRobot");
		handler.MyRobot.AddComponent<RobotController>();
		handler.MyRobot.AddComponent<HealthManager>();
		handler.FiringControls = Add("FiringControls");
		handler.FireRocket = Add("FireRocket");
		handler.weaponsStuff = Add("weaponsStuff");
		handler.touchScreenImage = Add("touchScreenImage");
		handler.LaserGun = Add("LaserGun");
		handler.MiniMap = Add("MiniMap", false);
		handler.GP_sound = Add("GP_sound");
		handler.admob = Add("Admob").AddComponent<AdmobBanner>();
		Add("Button Sound").AddComponent<AudioSource>();
		Add("Level Fail Sound").AddComponent<AudioSource>();
		Add("Level Complete Sound").AddComponent<AudioSource>();
		Add("Count Up").AddComponent<CountUp>();
	}
}
