/*
 * Tracks a fixed set of game achievements, each with a target count, and keeps their progress in a
 * static list. Init builds the list, and each constructor also stores the new instance in a static
 * shortcut field chosen by its code. Game code calls Check with a running total, which marks
 * completion, updates the stored percentage, writes every achievement to "Achievements.dat"
 * through Data, and reports progress through GameCenter. Load reads that file back into the list
 * by code, so Init must run before Load, Get, GetAndroid or GetiOS can find anything.
 */
using System.Collections.Generic;
using UnityEngine;

public class Achievement
{
    public EAchievement mType;

    /// <summary>
    /// Short key used as the item name in the save file, matched by Get, and used by the
    /// constructor to pick a shortcut field.
    /// </summary>
    public string mCode;

    /// <summary>
    /// Target total; Check treats a count at or above it as done and divides by it to get the
    /// percentage.
    /// </summary>
    public int mCount;

    /// <summary>
    /// Identifier passed to the GameCenter calls in Check.
    /// </summary>
    public string mName;

    public ETranslate mTitle;

    public ETranslate mInfo;

    /// <summary>
    /// 0 means not reached, Check sets 1 when the target is hit, and Showed sets 2; ShowDone only
    /// shows popups for 1.
    /// </summary>
    public int mDone;

    /// <summary>
    /// Highest percentage recorded so far, kept between 0 and 100 by Check, which only lets it
    /// rise.
    /// </summary>
    public int mPercent;

    public int mNumsteps;

    /// <summary>
    /// Check sets it to 1 just before saving and back to 0 after reporting, so the file keeps 1
    /// until the next Save.
    /// </summary>
    public int mState;

    public static List<Achievement> mList;

    /// <summary>
    /// This and the fields below are shortcuts filled by the constructor, and they stay null until
    /// Init has run.
    /// </summary>
    public static Achievement mTasks;

    public static Achievement mServices;

    public static Achievement mServicesFast;

    public static Achievement mServicesCarTown;

    public static Achievement mServicesCarVan;

    public static Achievement mServicesCarFamily;

    public static Achievement mServicesCarSport;

    public static Achievement mCash;

    public static Achievement mCoins;

    public static Achievement mPlayerPoints;

    public static Achievement mWorkshopPoints;

    public static Achievement mRepaired;

    public static Achievement mReplaced;

    public static Achievement mVulcanized;

    public static Achievement mDiagnosed;

    public static Achievement mPlayingTime;

    /// <summary>
    /// A code outside the switch only adds no shortcut, and a repeated code moves the shortcut to
    /// the later instance.
    /// </summary>
    public Achievement(EAchievement type, string code, int count, string name, ETranslate title, ETranslate info)
    {
        mType = type;
        mCode = code;
        mCount = count;
        mName = name;
        mTitle = title;
        mInfo = info;
        switch (code)
        {
            case "T":
                mTasks = this;
                break;
            case "SE":
                mServices = this;
                break;
            case "SF":
                mServicesFast = this;
                break;
            case "SCT":
                mServicesCarTown = this;
                break;
            case "SCV":
                mServicesCarVan = this;
                break;
            case "SCF":
                mServicesCarFamily = this;
                break;
            case "SCS":
                mServicesCarSport = this;
                break;
            case "CA":
                mCash = this;
                break;
            case "CO":
                mCoins = this;
                break;
            case "PP":
                mPlayerPoints = this;
                break;
            case "WP":
                mWorkshopPoints = this;
                break;
            case "RA":
                mRepaired = this;
                break;
            case "RL":
                mReplaced = this;
                break;
            case "VU":
                mVulcanized = this;
                break;
            case "DI":
                mDiagnosed = this;
                break;
            case "PT":
                mPlayingTime = this;
                break;
        }
    }

    /// <summary>
    /// Runs two separate steps: the first marks completion once, and the second raises the
    /// percentage and reports it.
    /// </summary>
    public void Check(int count)
    {
        // The mDone == 0 test makes the popup and save happen once, even though Check keeps being
        // called with larger counts.
        if (count >= mCount && mDone == 0)
        {
            mDone = 1;
            Save();
            Gui.ShowPopupInfo(EGuiInfoState.Achievement, this);
        }
        if (mPercent < 100)
        {
            // Float division avoids integer truncation to zero; for example, count 37 with mCount
            // 100 gives 37, and 432000 of 864000 gives 50.
            int percent = (int)((float)count / (float)mCount * 100f);
            // Totals past the target are capped; for example, 1500000 of 1000000 would give 150,
            // which becomes 100.
            if (percent > 100)
            {
                percent = 100;
            }
            if (percent > mPercent)
            {
                // Computed before mPercent is overwritten, because the Android call takes the rise
                // in percent, not the new total.
                int steps = percent - mPercent;
                mPercent = percent;
                mState = 1;
                Save();
                // iOS receives the absolute percentage, and other platforms receive the increment
                // in steps.
                if (Application.platform == RuntimePlatform.IPhonePlayer)
                {
                    mState = 0;
                    GameCenter.SetiOSAchievement(mName, mPercent);
                }
                else
                {
                    mState = 0;
                    // On non-iOS platforms the step increment is reported only while the new
                    // percentage is above mNumsteps.
                    if (mPercent > mNumsteps)
                    {
                        GameCenter.SetAndroidAchievement(mName, steps);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Moves a completed achievement past state 1 so ShowDone stops showing its popup, then saves
    /// the new state.
    /// </summary>
    public void Showed()
    {
        mDone = 2;
        Save();
    }

    /// <summary>
    /// Creates the list before any static member is used, so Init and Get never meet a null list.
    /// </summary>
    static Achievement()
    {
        mList = new List<Achievement>();
    }

    /// <summary>
    /// Adds to mList without clearing it, so a second call would append duplicates that Get never
    /// reaches, while the shortcuts would point to the newer copies.
    /// </summary>
    public static void Init()
    {
        mList.Add(new Achievement(EAchievement.Tasks, "T", 100, "Perfectionist", ETranslate.AchTasks, ETranslate.AchTasksInfo));
        mList.Add(new Achievement(EAchievement.Services, "SE", 1000, "ServiceVirtuoso", ETranslate.AchServices, ETranslate.AchServicesInfo));
        mList.Add(new Achievement(EAchievement.ServicesFast, "SF", 100, "FastAndFurious", ETranslate.AchServicesFast, ETranslate.AchServicesFastInfo));
        mList.Add(new Achievement(EAchievement.ServicesCarTown, "SCT", 100, "CityLegend", ETranslate.AchServicesCarTown, ETranslate.AchServicesCarTownInfo));
        mList.Add(new Achievement(EAchievement.ServicesCarVan, "SCV", 150, "Courier", ETranslate.AchServicesCarVan, ETranslate.AchServicesCarVanInfo));
        mList.Add(new Achievement(EAchievement.ServicesCarFamily, "SCF", 200, "FamilyFriend", ETranslate.AchServicesCarFamily, ETranslate.AchServicesCarFamilyInfo));
        mList.Add(new Achievement(EAchievement.ServicesCarSport, "SCS", 250, "RacingManiac", ETranslate.AchServicesCarSport, ETranslate.AchServicesCarSportInfo));
        mList.Add(new Achievement(EAchievement.Cash, "CA", 1000000, "Businessman", ETranslate.AchCash, ETranslate.AchCashInfo));
        mList.Add(new Achievement(EAchievement.Coins, "CO", 5000, "Collector", ETranslate.AchCoins, ETranslate.AchCoinsInfo));
        mList.Add(new Achievement(EAchievement.PlayerPoints, "PP", 10000, "Workhorse", ETranslate.AchPlayerPoints, ETranslate.AchPlayerPointsInfo));
        mList.Add(new Achievement(EAchievement.WorkshopPoints, "WP", 1000, "BigShot", ETranslate.AchWorkshopPoints, ETranslate.AchWorkshopPointsInfo));
        mList.Add(new Achievement(EAchievement.Repaired, "RA", 1000, "Handyman", ETranslate.AchRepaired, ETranslate.AchRepairedInfo));
        mList.Add(new Achievement(EAchievement.Replaced, "RL", 2500, "TheTerminator", ETranslate.AchReplaced, ETranslate.AchReplacedInfo));
        mList.Add(new Achievement(EAchievement.Vulcanized, "VU", 100, "Vulcanizer", ETranslate.AchVulcanized, ETranslate.AchVulcanizedInfo));
        mList.Add(new Achievement(EAchievement.Diagnosed, "DI", 10000, "TenaciousResearcher", ETranslate.AchDiagnosed, ETranslate.AchDiagnosedInfo));
        mList.Add(new Achievement(EAchievement.PlayingTime, "PT", 864000, "FiercePlayer", ETranslate.AchPlayingTime, ETranslate.AchPlayingTimeInfo));
    }

    /// <summary>
    /// Maps an external achievement id string to its shortcut instance, returning null for an
    /// unknown id or before Init.
    /// </summary>
    public static Achievement GetAndroid(string id)
    {
        switch (id)
        {
            case "PLAY_GAMES_ACHIEVEMENT_ID_CASH":
                return mCash;
            case "PLAY_GAMES_ACHIEVEMENT_ID_COINS":
                return mCoins;
            case "PLAY_GAMES_ACHIEVEMENT_ID_PLAYER_POINTS":
                return mPlayerPoints;
            case "PLAY_GAMES_ACHIEVEMENT_ID_WORKSHOP_POINTS":
                return mWorkshopPoints;
            case "PLAY_GAMES_ACHIEVEMENT_ID_TASKS":
                return mTasks;
            case "PLAY_GAMES_ACHIEVEMENT_ID_SERVICES":
                return mServices;
            case "PLAY_GAMES_ACHIEVEMENT_ID_SERVICES_FAST":
                return mServicesFast;
            case "PLAY_GAMES_ACHIEVEMENT_ID_SERVICES_CAR_TOWN":
                return mServicesCarTown;
            case "PLAY_GAMES_ACHIEVEMENT_ID_SERVICES_CAR_VAN":
                return mServicesCarVan;
            case "PLAY_GAMES_ACHIEVEMENT_ID_SERVICES_CAR_FAMILY":
                return mServicesCarFamily;
            case "PLAY_GAMES_ACHIEVEMENT_ID_SERVICES_CAR_SPORT":
                return mServicesCarSport;
            case "PLAY_GAMES_ACHIEVEMENT_ID_REPAIRED":
                return mRepaired;
            case "PLAY_GAMES_ACHIEVEMENT_ID_REPLACED":
                return mReplaced;
            case "PLAY_GAMES_ACHIEVEMENT_ID_VULCANIZED":
                return mVulcanized;
            case "PLAY_GAMES_ACHIEVEMENT_ID_DIAGNOSED":
                return mDiagnosed;
            case "PLAY_GAMES_ACHIEVEMENT_ID_PLAYING_TIME":
                return mPlayingTime;
        }
        return null;
    }

    /// <summary>
    /// Same mapping as GetAndroid for the iOS id strings; it returns null when no case matches.
    /// </summary>
    public static Achievement GetiOS(string id)
    {
        switch (id)
        {
            case "com.belrora.CMSMobile.Businessman":
                return mCash;
            case "com.belrora.CMSMobile.Collector":
                return mCoins;
            case "com.belrora.CMSMobile.Workhorse":
                return mPlayerPoints;
            case "com.belrora.CMSMobile.BigShot":
                return mWorkshopPoints;
            case "com.belrora.CMSMobile.Perfectionist":
                return mTasks;
            case "com.belrora.CMSMobile.ServiceVirtuoso":
                return mServices;
            case "com.belrora.CMSMobile.FastAndFurious":
                return mServicesFast;
            case "com.belrora.CMSMobile.CityLegend":
                return mServicesCarTown;
            case "com.belrora.CMSMobile.Courier":
                return mServicesCarVan;
            case "com.belrora.CMSMobile.FamilyFriend":
                return mServicesCarFamily;
            case "com.belrora.CMSMobile.RacingManiac":
                return mServicesCarSport;
            case "com.belrora.CMSMobile.Handyman":
                return mRepaired;
            case "com.belrora.CMSMobile.TheTerminator":
                return mReplaced;
            case "com.belrora.CMSMobile.Vulcanizer":
                return mVulcanized;
            case "com.belrora.CMSMobile.TenaciousResearcher":
                return mDiagnosed;
            case "com.belrora.CMSMobile.FiercePlayer":
                return mPlayingTime;
        }
        return null;
    }

    /// <summary>
    /// Linear search over mList by code that returns the first match.
    /// </summary>
    public static Achievement Get(string code)
    {
        // "X" returns null without the log message that an unknown code produces.
        if (code == "X")
        {
            return null;
        }
        foreach (Achievement achievement in mList)
        {
            if (achievement.mCode == code)
            {
                return achievement;
            }
        }
        Debug.Log("Achievement not found: " + code);
        return null;
    }

    /// <summary>
    /// Rewrites the whole file with every achievement, not just the one that changed.
    /// </summary>
    public static void Save()
    {
        Data.Prepare();
        Data.AddGroup("Ach");
        foreach (Achievement achievement in mList)
        {
            // Fields are written in the order done, percent, state, which Load reads back as
            // indices 0, 1 and 2; any nonzero state is stored as 1.
            Data.AddData(achievement.mCode, achievement.mDone, achievement.mPercent, (achievement.mState == 0) ? 0 : 1);
        }
        Data.Save("Achievements.dat");
    }

    /// <summary>
    /// Groups other than "Ach" are skipped, and achievements missing from the file keep their
    /// current in-memory values.
    /// </summary>
    public static void Load()
    {
        Data.Load("Achievements.dat");
        foreach (DataGroup group in Data.mGroups)
        {
            if (group.mName == "Ach")
            {
                foreach (DataItem item in group.mItems)
                {
                    // Looks up by the saved code, so a code no longer in mList is skipped after
                    // Get logs it.
                    Achievement achievement = Get(item.GetName());
                    if (achievement != null)
                    {
                        achievement.mDone = item.GetInt(0);
                        achievement.mPercent = item.GetInt(1);
                        achievement.mState = item.GetInt(2);
                    }
                }
            }
        }
        // Runs only after every saved value has been applied to the list.
        Highscore.Set();
    }

    /// <summary>
    /// Shows a popup for each achievement still in state 1, meaning reached but not yet marked
    /// shown through Showed.
    /// </summary>
    public static void ShowDone()
    {
        foreach (Achievement achievement in mList)
        {
            if (achievement.mDone == 1)
            {
                Gui.ShowPopupInfo(EGuiInfoState.Achievement, achievement);
            }
        }
    }
}
