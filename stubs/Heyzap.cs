// Stand-in for the Heyzap leaderboard SDK, not the SDK itself: start records the flags and app
// id, and submitScore keeps each score under its leaderboard id, where a caller can read it back,
// and prints it.
using System.Collections.Generic;

public class Heyzap {

	public const int FLAG_NO_OPTIONS = 0;

	public static bool Started;
	public static int Flags;
	public static int AppId;
	public static Dictionary<string, List<KeyValuePair<int, string>>> Scores = new Dictionary<string, List<KeyValuePair<int, string>>>();

	public static void start(int flags) {
		Started = true;
		Flags = flags;
	}

	public static void start(int flags, int appId) {
		start(flags);
		AppId = appId;
	}

	public static void submitScore(int score, string displayText, string leaderboardId) {
		if (!Scores.ContainsKey(leaderboardId)) {
			Scores[leaderboardId] = new List<KeyValuePair<int, string>>();
		}
		Scores[leaderboardId].Add(new KeyValuePair<int, string>(score, displayText));
		System.Console.WriteLine("Heyzap: " + leaderboardId + " " + score + " (" + displayText + ")");
	}
}
