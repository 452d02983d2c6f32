// Stand-in for KTGameCenter, the leaderboard and achievement service: it keeps each submission in
// order and prints it instead of sending it.
using System;
using System.Collections.Generic;

public class KTGameCenter
{
	static readonly KTGameCenter shared = new KTGameCenter();
	public readonly List<(string leaderboard, float score)> Scores = new List<(string, float)>();
	public readonly List<(string id, int percent, bool banner)> Achievements = new List<(string, int, bool)>();

	public static KTGameCenter SharedCenter() => shared;

	public void SubmitFloatScore(float score, int context, string leaderboard)
	{
		Scores.Add((leaderboard, score));
		Console.WriteLine("leaderboard " + leaderboard + ": " + score);
	}

	public void SubmitAchievement(int percent, string id, bool showBanner)
	{
		Achievements.Add((id, percent, showBanner));
		Console.WriteLine("achievement " + id + ": " + percent + "%" + (showBanner ? ", banner" : ""));
	}
}
