/*
 * Bridges the game to Game Center on iOS and to Google Play on every other platform, with each
 * public method checking the runtime platform and calling the matching plugin. Init must run
 * first. On iOS it registers the sixteen achievement identifiers and starts the plugin; elsewhere
 * it starts a chain of events that runs from connection to achievement loading. Both load handlers
 * compare the server's achievement progress with the game's own Achievement records and push up
 * any progress the server lacks. SetiOSAchievement maps a short achievement name to its
 * identifier, while SetAndroidAchievement passes the name straight to Google Play.
 */
using System.Collections.Generic;

public class GameCenter {
    /// <summary>
    /// These are the Game Center achievement identifiers. Init registers each one, and
    /// SetiOSAchievement maps each short name (the identifier's last segment) to its identifier.
    /// </summary>
    const string IOS_ACHIEVEMENT_1_ID = "com.belrora.CMSMobile.Businessman";
    const string IOS_ACHIEVEMENT_2_ID = "com.belrora.CMSMobile.Collector";
    const string IOS_ACHIEVEMENT_3_ID = "com.belrora.CMSMobile.Workhorse";
    const string IOS_ACHIEVEMENT_4_ID = "com.belrora.CMSMobile.BigShot";
    const string IOS_ACHIEVEMENT_5_ID = "com.belrora.CMSMobile.Perfectionist";
    const string IOS_ACHIEVEMENT_6_ID = "com.belrora.CMSMobile.ServiceVirtuoso";
    const string IOS_ACHIEVEMENT_7_ID = "com.belrora.CMSMobile.FastAndFurious";
    const string IOS_ACHIEVEMENT_8_ID = "com.belrora.CMSMobile.CityLegend";
    const string IOS_ACHIEVEMENT_9_ID = "com.belrora.CMSMobile.Courier";
    const string IOS_ACHIEVEMENT_10_ID = "com.belrora.CMSMobile.FamilyFriend";
    const string IOS_ACHIEVEMENT_11_ID = "com.belrora.CMSMobile.RacingManiac";
    const string IOS_ACHIEVEMENT_12_ID = "com.belrora.CMSMobile.Handyman";
    const string IOS_ACHIEVEMENT_13_ID = "com.belrora.CMSMobile.TheTerminator";
    const string IOS_ACHIEVEMENT_14_ID = "com.belrora.CMSMobile.Vulcanizer";
    const string IOS_ACHIEVEMENT_15_ID = "com.belrora.CMSMobile.TenaciousResearcher";
    const string IOS_ACHIEVEMENT_16_ID = "com.belrora.CMSMobile.FiercePlayer";

    public static void Init() {
        if(UnityEngine.Application.platform == UnityEngine.RuntimePlatform.IPhonePlayer) {
            GameCenterManager.registerAchievement(IOS_ACHIEVEMENT_1_ID);
            GameCenterManager.registerAchievement(IOS_ACHIEVEMENT_2_ID);
            GameCenterManager.registerAchievement(IOS_ACHIEVEMENT_3_ID);
            GameCenterManager.registerAchievement(IOS_ACHIEVEMENT_4_ID);
            GameCenterManager.registerAchievement(IOS_ACHIEVEMENT_5_ID);
            GameCenterManager.registerAchievement(IOS_ACHIEVEMENT_6_ID);
            GameCenterManager.registerAchievement(IOS_ACHIEVEMENT_7_ID);
            GameCenterManager.registerAchievement(IOS_ACHIEVEMENT_8_ID);
            GameCenterManager.registerAchievement(IOS_ACHIEVEMENT_9_ID);
            GameCenterManager.registerAchievement(IOS_ACHIEVEMENT_10_ID);
            GameCenterManager.registerAchievement(IOS_ACHIEVEMENT_11_ID);
            GameCenterManager.registerAchievement(IOS_ACHIEVEMENT_12_ID);
            GameCenterManager.registerAchievement(IOS_ACHIEVEMENT_13_ID);
            GameCenterManager.registerAchievement(IOS_ACHIEVEMENT_14_ID);
            GameCenterManager.registerAchievement(IOS_ACHIEVEMENT_15_ID);
            GameCenterManager.registerAchievement(IOS_ACHIEVEMENT_16_ID);
            // The loaded listener is attached before init, so the handler is already in place when
            // the plugin reports achievements after initialising.
            GameCenterManager.dispatcher.addEventListener("game_center_achievements_loaded", OniOSAchievementsLoaded);
            GameCenterManager.init();
        }
        else {
            // On Android, connect raises player_connected, whose handler requests the achievement
            // list. The achievements_loaded event that follows runs the sync in
            // OnAndroidAchivementsLoaded. Both listeners are attached before connect is called.
            Singleton<GooglePlayConnection>.instance.addEventListener("player_connected", OnAndroidGooglePlayConnected);
            Singleton<GooglePlayManager>.instance.addEventListener("achievements_loaded", OnAndroidAchivementsLoaded);
            Singleton<GooglePlayConnection>.instance.connect();
        }
    }

    /// <summary>
    /// Reports count to the single high-score leaderboard. It is identified by a full identifier on
    /// iOS and by the name Highscore elsewhere, the same name ShowLeaderboard opens.
    /// </summary>
    public static void SetScore(int count) {
        if(UnityEngine.Application.platform == UnityEngine.RuntimePlatform.IPhonePlayer)
            GameCenterManager.reportScore(count, "com.belrora.CMSMobile.highscore");
        else
            Singleton<GooglePlayManager>.instance.submitScore("Highscore", count);
    }

    /// <summary>
    /// Submits progres for the Game Center achievement whose identifier ends in name; a name that
    /// matches no case is ignored. It does not check the platform, so callers choose between this
    /// and SetAndroidAchievement themselves.
    /// </summary>
    public static void SetiOSAchievement(string name, int progres) {
        switch(name) {
            case "Businessman":
                GameCenterManager.submitAchievement(progres, IOS_ACHIEVEMENT_1_ID, false);
                break;
            case "Collector":
                GameCenterManager.submitAchievement(progres, IOS_ACHIEVEMENT_2_ID, false);
                break;
            case "Workhorse":
                GameCenterManager.submitAchievement(progres, IOS_ACHIEVEMENT_3_ID, false);
                break;
            case "BigShot":
                GameCenterManager.submitAchievement(progres, IOS_ACHIEVEMENT_4_ID, false);
                break;
            case "Perfectionist":
                GameCenterManager.submitAchievement(progres, IOS_ACHIEVEMENT_5_ID, false);
                break;
            case "ServiceVirtuoso":
                GameCenterManager.submitAchievement(progres, IOS_ACHIEVEMENT_6_ID, false);
                break;
            case "FastAndFurious":
                GameCenterManager.submitAchievement(progres, IOS_ACHIEVEMENT_7_ID, false);
                break;
            case "CityLegend":
                GameCenterManager.submitAchievement(progres, IOS_ACHIEVEMENT_8_ID, false);
                break;
            case "Courier":
                GameCenterManager.submitAchievement(progres, IOS_ACHIEVEMENT_9_ID, false);
                break;
            case "FamilyFriend":
                GameCenterManager.submitAchievement(progres, IOS_ACHIEVEMENT_10_ID, false);
                break;
            case "RacingManiac":
                GameCenterManager.submitAchievement(progres, IOS_ACHIEVEMENT_11_ID, false);
                break;
            case "Handyman":
                GameCenterManager.submitAchievement(progres, IOS_ACHIEVEMENT_12_ID, false);
                break;
            case "TheTerminator":
                GameCenterManager.submitAchievement(progres, IOS_ACHIEVEMENT_13_ID, false);
                break;
            case "Vulcanizer":
                GameCenterManager.submitAchievement(progres, IOS_ACHIEVEMENT_14_ID, false);
                break;
            case "TenaciousResearcher":
                GameCenterManager.submitAchievement(progres, IOS_ACHIEVEMENT_15_ID, false);
                break;
            case "FiercePlayer":
                GameCenterManager.submitAchievement(progres, IOS_ACHIEVEMENT_16_ID, false);
                break;
        }
    }

    ///iOS

    public static void OniOSAchievementsLoaded() {
        // Runs once Game Center has loaded the player's achievements. For each one, the game's own
        // record for that identifier is looked up, and records with no match (null) are skipped.
        // If the record's mPercent is higher than the server's progress, that higher value is
        // resubmitted. For example, server progress 40 with mPercent 75 submits 75, while 75
        // against 75 submits nothing.
        foreach(AchievementTemplate achievementTemplate in GameCenterManager.achievements) {
            Achievement achievement = Achievement.GetiOS(achievementTemplate.id);
            if(achievement != null && achievementTemplate.progress < achievement.mPercent)
                GameCenterManager.submitAchievement(achievement.mPercent, achievementTemplate.id, false);
        }
    }

    ///Android

    public static void SetAndroidAchievement(string name, int numsteps) {
        // numsteps is added to the achievement's current steps rather than replacing them, so
        // callers pass the increase, not a total.
        Singleton<GooglePlayManager>.instance.incrementAchievement(name, numsteps);
    }

	public static void ShowLeaderboard() {
        if(UnityEngine.Application.platform == UnityEngine.RuntimePlatform.IPhonePlayer)
            GameCenterManager.showLeaderBoards();
        else
            Singleton<GooglePlayManager>.instance.showLeaderBoard("Highscore");
    }

    public static void ShowAchievements() {
        if(UnityEngine.Application.platform == UnityEngine.RuntimePlatform.IPhonePlayer)
            GameCenterManager.showAchievements();
        else
            Singleton<GooglePlayManager>.instance.showAchivmentsUI();
    }

    static void OnAndroidGooglePlayConnected() {
        // Because the achievement list is requested here, the sync only starts after the player
        // has connected.
        Singleton<GooglePlayManager>.instance.loadAchievements();
    }

    static void OnAndroidAchivementsLoaded(CEvent e) {
        // Only a successful load is synced. Each local record's mNumsteps is overwritten with the
        // server's current steps, and if that is below mPercent the difference is sent as an
        // increment. For example, 3 steps on the server with mPercent 10 sends 7, bringing the
        // server to 10.
        GooglePlayResult result = e.data as GooglePlayResult;
        if(result.isSuccess) {
            foreach(KeyValuePair<string, GPAchievement> achievement in Singleton<GooglePlayManager>.instance.achievements) {
                Achievement a = Achievement.GetAndroid(achievement.Key);
                if(a != null) {
                    a.mNumsteps = achievement.Value.currentSteps;
                    if(a.mNumsteps < a.mPercent)
                        Singleton<GooglePlayManager>.instance.incrementAchievement(a.mName, a.mPercent - a.mNumsteps);
                        
                }
            }
        }
    }
}
