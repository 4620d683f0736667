/*
 * Static game state for the player: references to the scene's car, workshop and tools, money,
 * levels, settings and tutorial flags. Init sets the defaults, and the setters apply changes,
 * refresh the main GUI and feed statistics and achievements. Level and workshop points roll over
 * into new levels with popups and task updates. Save and Load write and read the settings as one
 * "Player" group in "Player.dat".
 */
using UnityEngine;

public class Player
{
	/// <summary>
	/// Set while a service runs; Car.End clears it, and Workshop and Car.Save check it for null.
	/// </summary>
	public static Car mCar = null;
	public static Workshop mWorkshop = null;
	public static Toolbox mToolbox = null;
	public static ToolScrew mToolScrew = null;
	public static Vulcanization mVulcanization = null;

	public static int mCash;
	public static int mCoins;
	public static int mLevel;
	public static int mLevelProgress;
	public static int mWorkshopLevel;
	public static int mWorkshopProgress;

	public static int mWorkshopSet;
	public static int mToolboxSet;
	public static int mVulcanizationSet;

	public static int mMusic;
	public static int mSound;
	public static int mQuality;
	public static float mFasterRotation;
	public static float mFasterZoom;
	public static bool mAutomaticZoom;
	public static bool mResetPosition;
	public static bool mAdvertisementOff;

	public static bool mTutorial;
	public static bool mTutorialRepair;
	public static bool mTutorialToolbox;
	public static bool mTutorialVulcanization;

	public static float mSpeedRotation = 5f;
	public static float mSpeedRotationFaster = 10f;
	public static float mSpeedZoom = 1f;
	public static float mSpeedZoomFaster = 2f;
	public static float mDiagnosingSpeed = 40f;

	public static int mCoinsCarDiagnosticsFull = 5;
	public static int mCoinsCarDiagnosticsGroup = 2;
	public static int mCoinsDeliveryOne = 1;
	public static int mCoinsProlongation = 2;

	// points needed for the next player and workshop level
	public static int mLevelNext { get { return mLevel * 100; } }
	public static int mWorkshopNext { get { return mWorkshopLevel * 10; } }

	public static void Init()
	{
		mCash = 2000;
		mCoins = 20;
		mLevel = 1;
		mLevelProgress = 0;
		mWorkshopLevel = 1;
		mWorkshopProgress = 0;
		mWorkshopSet = mToolboxSet = mVulcanizationSet = 1;
		mMusic = 50;
		mSound = 100;
		mQuality = 0;
		mFasterRotation = mFasterZoom = 0.5f;
		mAutomaticZoom = mResetPosition = true;
		mAdvertisementOff = false;
		mTutorial = mTutorialRepair = mTutorialToolbox = mTutorialVulcanization = false;
	}

	public static void SetCash(int cash)
	{
		// Negative amounts spend cash but don't count toward statistics or achievements.
		mCash += cash;
		Gui.mMain.SetCash();

		if (cash > 0)
		{
			Statistics.mCash += cash;
			Achievement.mCash.Check(Statistics.mCash);
		}
	}

	public static void SetCoins(int coins)
	{
		mCoins += coins;
		Gui.mMain.SetCoins();

		if (coins > 0)
		{
			Statistics.mCoins += coins;
			Achievement.mCoins.Check(Statistics.mCoins);
		}
	}

	public static void SetLevel(int points)
	{
		Statistics.mPlayerPoints += points;
		Achievement.mPlayerPoints.Check(Statistics.mPlayerPoints);
		Highscore.Set();

		// Carries overflow across levels: at level 1 with 80 progress, adding 150 gives 230, minus
		// 100 leaves 130 at level 2, which is below 200, so the loop stops.
		for (mLevelProgress += points; mLevelProgress >= mLevelNext; )
		{
			mLevelProgress -= mLevelNext;
			mLevel++;
			Gui.mWorkshop.mWarehouse.SetLevelAvailable(false);
			Gui.ShowPopupInfo(EGuiInfoState.Player, null);
			Task.SetPlayer();
		}
		Gui.mMain.SetPlayerLevel();
	}

	public static void SetWorkshop(int points)
	{
		Statistics.mWorkshopPoints += points;
		Achievement.mWorkshopPoints.Check(Statistics.mWorkshopPoints);
		Highscore.Set();

		// Works like SetLevel, with 10 points per workshop level, so level 3 needs 30.
		for (mWorkshopProgress += points; mWorkshopProgress >= mWorkshopNext; )
		{
			mWorkshopProgress -= mWorkshopNext;
			mWorkshopLevel++;
			Gui.mWorkshop.mBuilding.SetWorkshopAvailable(false);
			Gui.mWorkshop.mEquipment.SetWorkshopAvailable(false);
			Gui.mWorkshop.mLicences.SetWorkshopAvailable(false);
			Gui.mWorkshop.mOffice.SetWorkshopAvailable(false);
			Gui.ShowPopupInfo(EGuiInfoState.Workshop, null);
			Task.SetWorkshop();
		}
		Gui.mMain.SetWorksopLevel();
	}

	public static void SetTask()
	{
		Statistics.mTasks++;
		Achievement.mTasks.Check(Statistics.mTasks);
		Highscore.Set();
	}

	public static void SetDiagnosed(int count)
	{
		Statistics.mDiagnosed += count;
		Achievement.mDiagnosed.Check(Statistics.mDiagnosed);
		Task.SetDiagnosed(count);
	}

	public static void SetSound(int sound)
	{
		mSound = sound;
		Sound.SetVolume(sound);
	}

	public static void SetQuality(int quality)
	{
		mQuality = quality;
		QualitySettings.SetQualityLevel(quality);
	}

	public static void SetWorkshopType(int type)
	{
		mWorkshopSet = type;
		SetModel(mWorkshop.transform, "Building", type);
	}

	public static void SetToolboxType(int type)
	{
		mToolboxSet = type;
		SetModel(mToolbox.transform, "Toolbox", type);
	}

	public static void SetVulcanizationType(int type)
	{
		mVulcanizationSet = type;
		SetModel(mVulcanization.transform, "Vulcanization", type);
	}

	static void SetModel(Transform parent, string name, int type)
	{
		// Expects children named with a suffix of 1 to 3 and shows only the one matching type; a
		// type outside that range hides all three.
		for (int i = 1; i <= 3; i++)
		{
			parent.Find(name + i).gameObject.SetActive(i == type);
		}
	}

	public static void UpdateTime()
	{
		Statistics.mPlayingTime++;
		// Records when the time was last counted.
		Statistics.mPlayingTimeRefresh = Gui.mTime;
		Achievement.mPlayingTime.Check(Statistics.mPlayingTime);
	}

	public static void Save()
	{
		Data.Prepare();
		Data.AddGroup("Player");
		Data.AddData("Cash", mCash, mCoins);
		Data.AddData("Level", mLevel, mLevelProgress);
		Data.AddData("Workshop", mWorkshopLevel, mWorkshopProgress);
		Data.AddData("Set", mWorkshopSet, mToolboxSet, mVulcanizationSet);
		Data.AddData("Audio", mMusic, mSound);
		Data.AddData("Quality", mQuality);
		// The floats are stored as whole percentages; Load multiplies them by 0.01.
		Data.AddData("Faster", Mathf.RoundToInt(mFasterRotation * 100), Mathf.RoundToInt(mFasterZoom * 100));
		Data.AddData("Camera", mAutomaticZoom, mResetPosition);
		Data.AddData("Tutorial", mTutorial, mTutorialRepair, mTutorialToolbox);
		// The fourth tutorial flag is appended to the same item, and Load reads it as index 3.
		Data.AddValue(mTutorialVulcanization);
		Data.AddData("AdOff", mAdvertisementOff);
		Data.Save("Player.dat");
	}

	public static void Load()
	{
		Data.Load("Player.dat");

		foreach (DataGroup group in Data.mGroups)
		{
			// Only the "Player" group is read; names that are unknown or missing leave the current
			// values unchanged.
			if (group.mName != "Player")
				continue;

			foreach (DataItem item in group.mItems)
			{
				switch (item.GetName())
				{
				case "Cash": mCash = item.GetInt(0); mCoins = item.GetInt(1); break;
				case "Level": mLevel = item.GetInt(0); mLevelProgress = item.GetInt(1); break;
				case "Workshop": mWorkshopLevel = item.GetInt(0); mWorkshopProgress = item.GetInt(1); break;
				case "Set": mWorkshopSet = item.GetInt(0); mToolboxSet = item.GetInt(1); mVulcanizationSet = item.GetInt(2); break;
				case "Audio": mMusic = item.GetInt(0); mSound = item.GetInt(1); break;
				case "Quality": mQuality = item.GetInt(0); break;
				case "Faster": mFasterRotation = item.GetInt(0) * 0.01f; mFasterZoom = item.GetInt(1) * 0.01f; break;
				case "Camera": mAutomaticZoom = item.GetBool(0); mResetPosition = item.GetBool(1); break;
				case "Tutorial":
					mTutorial = item.GetBool(0);
					mTutorialRepair = item.GetBool(1);
					mTutorialToolbox = item.GetBool(2);
					mTutorialVulcanization = item.GetBool(3);
					break;
				case "AdOff": mAdvertisementOff = item.GetBool(0); break;
				}
			}
		}
	}
}
