// Stands in for the iOS Game Center plug-in (GameCenterManager, AchievementTemplate): no network, it holds achievement progress
using System.Collections.Generic;

public class AchievementTemplate
{
	public string id;
	public float progress;
}

public static class GameCenterManager
{
	public static EventDispatcher dispatcher = new EventDispatcher();
	public static List<AchievementTemplate> achievements = new List<AchievementTemplate>();

	public static void registerAchievement(string id)
	{
		if (achievements.Find(a => a.id == id) == null)
		{
			achievements.Add(new AchievementTemplate { id = id });
		}
	}

	public static void init()
	{
		dispatcher.dispatch("game_center_achievements_loaded", null);
	}

	/// <summary>
	/// Empty body: the score is neither stored nor reported anywhere in this stub.
	/// </summary>
	public static void reportScore(int score, string leaderboard)
	{
	}

	public static void submitAchievement(float percent, string id, bool notify)
	{
		registerAchievement(id);
		achievements.Find(a => a.id == id).progress = percent;
	}

	public static void showLeaderBoards()
	{
	}

	public static void showAchievements()
	{
	}
}
