// Stands in for the Google Play Games plug-in (Singleton, its event dispatcher and CEvent, GooglePlayConnection, GooglePlayManager, GooglePlayResult, GPAchievement): no network, it holds connection and achievement steps
using System;
using System.Collections.Generic;

public class Singleton<T> where T : class, new()
{
	static T mInstance;

	public static T instance
	{
		get
		{
			if (mInstance == null)
			{
				mInstance = new T();
			}
			return mInstance;
		}
	}
}

public class CEvent
{
	public object data;
}

public class EventDispatcher
{
	Dictionary<string, List<Action<CEvent>>> mListeners = new Dictionary<string, List<Action<CEvent>>>();

	public void addEventListener(string name, Action listener)
	{
		addEventListener(name, e => listener());
	}

	public void addEventListener(string name, Action<CEvent> listener)
	{
		if (!mListeners.ContainsKey(name))
		{
			mListeners[name] = new List<Action<CEvent>>();
		}
		mListeners[name].Add(listener);
	}

	public void dispatch(string name, object data)
	{
		if (mListeners.ContainsKey(name))
		{
			CEvent e = new CEvent { data = data };
			foreach (Action<CEvent> listener in mListeners[name].ToArray())
			{
				listener(e);
			}
		}
	}
}

public class GooglePlayResult
{
	public bool isSuccess;
}

public class GPAchievement
{
	public int currentSteps;
}

public class GooglePlayConnection : EventDispatcher
{
	public bool isConnected;

	public void connect()
	{
		isConnected = true;
		dispatch("player_connected", null);
	}
}

public class GooglePlayManager : EventDispatcher
{
	public Dictionary<string, GPAchievement> achievements = new Dictionary<string, GPAchievement>();
	public string shown;

	/// <summary>
	/// Empty body: the score is dropped, so no leaderboard ever holds it in this stub.
	/// </summary>
	public void submitScore(string leaderboard, int score)
	{
	}

	public void incrementAchievement(string id, int steps)
	{
		if (!achievements.ContainsKey(id))
		{
			achievements[id] = new GPAchievement();
		}
		achievements[id].currentSteps += steps;
	}

	public void loadAchievements()
	{
		// Success is true only after connect() has run on the shared GooglePlayConnection
		// instance, and the event fires synchronously before this call returns.
		dispatch("achievements_loaded", new GooglePlayResult { isSuccess = Singleton<GooglePlayConnection>.instance.isConnected });
	}

	public void showLeaderBoard(string leaderboard)
	{
		shown = leaderboard;
	}

	public void showAchivmentsUI()
	{
		shown = "achievements";
	}
}
