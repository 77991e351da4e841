// Stand-in for the Game Center plug-in (a sign-in service), not the plug-in itself: it keeps the
// scores submitted in this run and writes out what Game Center would show.
using System.Collections.Generic;

public class KTGameCenter
{
	static KTGameCenter sharedCenter;

	List<string> scores = new List<string>();

	public static KTGameCenter SharedCenter()
	{
		if (sharedCenter == null) {
			sharedCenter = new KTGameCenter();
		}
		return sharedCenter;
	}

	public void SubmitScore(long score, string leaderboardId)
	{
		scores.Add(leaderboardId + " " + score);
		System.Console.WriteLine("Game Center: score " + score + " submitted to " + leaderboardId);
	}

	public void ShowLeaderboard()
	{
		System.Console.WriteLine("Game Center leaderboard: " + string.Join(", ", scores));
	}

	public void ShowAchievements()
	{
		System.Console.WriteLine("Game Center achievements");
	}
}
