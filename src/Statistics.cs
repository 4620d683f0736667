/// <summary>
/// Holds lifetime play counters as static fields and saves them to, and loads them from,
/// "Stats.dat" as a single "Stats" group. Load assigns only the items it finds, so counters absent
/// from the file keep their current values, and then calls Highscore.Set.
/// </summary>
public class Statistics
{
    public static int mServices = 0;
    public static int mServicesFast = 0;
    public static int mServicesCarTown = 0;
    public static int mServicesCarVan = 0;
    public static int mServicesCarFamily = 0;
    public static int mServicesCarSport = 0;
    public static int mRepaired = 0;
    public static int mReplaced = 0;
    public static int mVulcanized = 0;
    public static int mDiagnosed = 0;
    public static int mCash = 0;
    public static int mCoins = 0;
    public static int mPlayerPoints = 0;
    public static int mWorkshopPoints = 0;
    public static int mTasks = 0;
    public static int mPlayingTime = 0;
    /// <summary>
    /// Neither saved nor loaded here.
    /// </summary>
    public static int mPlayingTimeRefresh = 0;

    /// <summary>
    /// Data.Prepare starts a new document, so the file holds only this group.
    /// </summary>
    public static void Save()
    {
        Data.Prepare();
        Data.AddGroup("Stats");
        Data.AddData("Services", mServices, mServicesFast);
        // Car counts share one item: its values follow in the order town, van, family, sport, and
        // Load reads them back by positions 0 to 3.
        Data.AddData("ServicesCar");
        Data.AddValue(mServicesCarTown);
        Data.AddValue(mServicesCarVan);
        Data.AddValue(mServicesCarFamily);
        Data.AddValue(mServicesCarSport);
        Data.AddData("Units", mRepaired, mReplaced);
        Data.AddData("Cash", mCash, mCoins);
        Data.AddData("Points", mPlayerPoints, mWorkshopPoints);
        Data.AddData("Tasks", mTasks);
        Data.AddData("Vulcanized", mVulcanized);
        Data.AddData("Diagnosed", mDiagnosed);
        Data.AddData("Time", mPlayingTime);
        Data.Save("Stats.dat");
    }

    /// <summary>
    /// Each item name restores a fixed set of counters by position; unknown names and groups are
    /// ignored.
    /// </summary>
    public static void Load()
    {
        Data.Load("Stats.dat");
        foreach (DataGroup group in Data.mGroups)
        {
            switch (group.mName)
            {
                case "Stats":

                    foreach (DataItem item in group.mItems)
                    {
                        switch (item.GetName())
                        {
                            case "Services": mServices = item.GetInt(0); mServicesFast = item.GetInt(1); break;
                            case "ServicesCar":
                                mServicesCarTown = item.GetInt(0);
                                mServicesCarVan = item.GetInt(1);
                                mServicesCarFamily = item.GetInt(2);
                                mServicesCarSport = item.GetInt(3);
                                break;
                            case "Units": mRepaired = item.GetInt(0); mReplaced = item.GetInt(1); break;
                            case "Cash": mCash = item.GetInt(0); mCoins = item.GetInt(1); break;
                            case "Points": mPlayerPoints = item.GetInt(0); mWorkshopPoints = item.GetInt(1); break;
                            case "Tasks": mTasks = item.GetInt(0); break;
                            case "Vulcanized": mVulcanized = item.GetInt(0); break;
                            case "Diagnosed": mDiagnosed = item.GetInt(0); break;
							case "Time": mPlayingTime = item.GetInt(0); break;
                        }
                    }

                    break;
            }
        }
        // Runs after the counters are restored, even when the file had no "Stats" group.
        Highscore.Set();
    }
}
