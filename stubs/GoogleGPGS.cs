// Stand-in for the Google Play Games leaderboard service (GoogleGPGS): it keeps the scores submitted
// to each board and the board last shown, and talks to no server.
using System.Collections.Generic;

public class GoogleGPGS
{
	static GoogleGPGS instance;
	public Dictionary<string, List<long>> scores = new Dictionary<string, List<long>>();
	public string shownLeaderboard;

	public static GoogleGPGS Instance() => instance ??= new GoogleGPGS();

	public void SubmitScore(string leaderboardId, long score)
	{
		if (!scores.ContainsKey(leaderboardId)) scores[leaderboardId] = new List<long>();
		scores[leaderboardId].Add(score);
	}

	public void ShowLeaderboard(string leaderboardId) => shownLeaderboard = leaderboardId;
}
