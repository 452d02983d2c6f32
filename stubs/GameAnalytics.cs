// Stand-in for the GameAnalytics SDK: it keeps and prints each progression event instead of
// sending it.
using System;
using System.Collections.Generic;

namespace GameAnalyticsSDK
{
	public enum GAProgressionStatus { Start, Complete, Fail }

	public static class GameAnalytics
	{
		public static readonly List<(GAProgressionStatus status, string progression, int score)> Events = new List<(GAProgressionStatus, string, int)>();

		public static void Initialize()
		{
		}

		public static void NewProgressionEvent(GAProgressionStatus status, string progression, int score)
		{
			Events.Add((status, progression, score));
			Console.WriteLine("analytics: " + status + " " + progression + " " + score);
		}
	}
}
