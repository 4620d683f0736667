/*
 * Generates, stores and times the car-service orders offered to the player. Set builds an order:
 * it picks a car type, a job definition and a client, splits the car's units into chassis, engine
 * and wheel lists, marks a random subset red or yellow, then totals cash, time and points and
 * lists the groups that have work. Static state shared by all orders holds the offer list (capped
 * at five by Add), the countdown to the next offer, the last random group and count, and scratch
 * lists reused between calls. Save and Load write every offer to "Services.dat", and LoadData
 * rebuilds the counters from the saved unit statuses.
 */
using UnityEngine;
using System.Collections.Generic;

public class Service
{
    /// <summary>
    /// Starts as white; Set and LoadData overwrite it.
    /// </summary>
    public Color mColor = new Color(1.0f, 1.0f, 1.0f);
    public ECar mCar;
    public ServiceData mData;
    public List<ServiceUnit> mChassis = new List<ServiceUnit>();
    public List<ServiceUnit> mEngine = new List<ServiceUnit>();
    public List<ServiceUnit> mWheel = new List<ServiceUnit>();
    public int mClient;
    public GuiOrder mGui = null;
    /// <summary>
    /// 0 for a normal order, 1 or 2 for a rush order, from GetFast; it shortens mAvailableTime and
    /// adds to mWorkshopPoints.
    /// </summary>
    public int mFast;
    /// <summary>
    /// Ticks left before UpdateTime drops the order from the offer list.
    /// </summary>
    public int mAvailableTime;
    /// <summary>
    /// Highest part level among the units marked for service, raised in SetData(ServiceUnit).
    /// </summary>
    public int mPlayerLevel;
    public int mPlayerPoints = 0;
    public int mWorkshopPoints = 0;
    public int mTime = 0;
    public int mCash = 0;
    public int mCashSummary = 0;
    public int mUnitsRedCount;
    public int mUnitsYellowCount;
    public int mRepairedUnits;
    public int mReplacedUnits;
    /// <summary>
    /// Per-group counts indexed by the part group value 0 to 2; they change together with
    /// mUnitsRedCount and mUnitsYellowCount.
    /// </summary>
    public int[] mUnitsRed = new int[3];
    public int[] mUnitsYellow = new int[3];
    public int mGroupsCount;
    /// <summary>
    /// The first mGroupsCount entries hold the indices of groups that have work, in ascending
    /// order.
    /// </summary>
    public int[] mGroups = new int[3];
    public bool mFinished = false;
    public int mRefresh = 0;
    public bool mNew = true;
    /// <summary>
    /// Countdown in UpdateTime ticks until Add runs again.
    /// </summary>
    public static int mTimeNew = 0;
    /// <summary>
    /// When set, UpdateTime stops counting down offer availability but still counts down to the
    /// next offer.
    /// </summary>
    public static bool mTimeFreeze = false;
    /// <summary>
    /// Offers currently shown; GetCar, GetClient and ServiceData.Get read it to spread car types,
    /// clients and jobs across offers.
    /// </summary>
    public static List<Service> mAvailable = new List<Service>();
    /// <summary>
    /// mFixCount and mFixGroup keep the last random count in SetServiceAny and the last group in
    /// Set so the next draw differs; Save stores both.
    /// </summary>
    private static int mFixCount = 0;
    private static int mFixGroup = 0;
    public static int[] mIcons = { 11, 12, 13 };
    /// <summary>
    /// Status thresholds: 1 to 33 is red, 34 to 66 is yellow, 67 and above counts as neither.
    /// </summary>
    public static int mRed = 34;
    public static int mYellow = 67;
    /// <summary>
    /// Scratch collections shared by every instance; each method clears the one it uses before
    /// filling it.
    /// </summary>
    private static List<ServiceUnit> mSetServices = new List<ServiceUnit>();
    private static List<int> mSetClients = new List<int>();
    /// <summary>
    /// Units that must be detached to reach the serviced units, without duplicates; each adds 15 to
    /// mTime in SetData().
    /// </summary>
    private static List<UnitData> mSetDetachedFirst = new List<UnitData>();
    private static int[] mSetCars = new int[(int)ECar.MAX];

    public Service() { }

    public Service(DataGroup group)
    {
        LoadData(group);
    }

    /// <summary>
    /// Builds a fresh order and must run on a new instance, because SetUnits and SetGroups add to
    /// the existing lists and counters.
    /// </summary>
    public void Set()
    {
        mCar = GetCar();
        mColor = CarColors.Get();
        mData = ServiceData.Get(mCar);
        mClient = GetClient();
        mFast = GetFast();
        SetUnits();
        mSetDetachedFirst.Clear();
        // A '0' job is open-ended: one group, different from the previous order's group, gets 2 to
        // 6 random units. Otherwise units whose service string contains the job's character are
        // collected from all three groups.
        if (mData.mService == '0')
        {
            int group;
            do
            {
                group = Random.Range(0, 3);
            }while (group == mFixGroup);
                mFixGroup = group;
            switch (group)
            {
            case (int)EPartGroup.Chassis:
                SetServiceAny(mChassis);
                break;
            case (int)EPartGroup.Engine:
                SetServiceAny(mEngine);
                break;
            case (int)EPartGroup.Wheel:
                SetServiceAny(mWheel);
                break;
            }
        }
        else
        {
            mSetServices.Clear();
            foreach (ServiceUnit unit in mChassis)
            {
                if (unit.mData.mService.IndexOf(mData.mService) != -1)
                {
                    mSetServices.Add(unit);
                }
            }
            foreach (ServiceUnit unit in mEngine)
            {
                if (unit.mData.mService.IndexOf(mData.mService) != -1)
                {
                    mSetServices.Add(unit);
                }
            }
            foreach (ServiceUnit unit in mWheel)
            {
                if (unit.mData.mService.IndexOf(mData.mService) != -1)
                {
                    mSetServices.Add(unit);
                }
            }
            // mAll marks every matching unit red; otherwise 4 to 9 of them are drawn at random,
            // and SetService removes them from mSetServices as it goes.
            if (mData.mAll)
            {
                foreach (ServiceUnit unit in mSetServices)
                {
                    SetServiceRed(unit);
                }
            }
            else
            {
                SetService(mSetServices);
            }
        }
        // SetData runs after the units are marked because it counts mSetDetachedFirst, which the
        // marking fills; SetGroups needs the final red and yellow counts.
        SetData();
        SetGroups();
    }

    /// <summary>
    /// Fixed tutorial order: a town car, never rushed, a random open-ended job, and only the first
    /// wheel unit with that part name marked red.
    /// </summary>
    public void SetTutorial()
    {
        mCar = ECar.TownCar;
        mColor = CarColors.Get();
        mData = ServiceData.GetAny();
        mClient = GetClient();
        mFast = 0;
        SetUnits();
        mSetDetachedFirst.Clear();
        foreach (ServiceUnit unit in mWheel)
        {
            if (unit.mData.mPart.mName == "K_Kolo")
            {
                SetServiceRed(unit);
                break;
            }
        }
        SetData();
        SetGroups();
    }

    /// <summary>
    /// Sorts the car's units by the first letter of their name; units with any other letter are
    /// logged and left out. It appends, so calling it twice doubles every list.
    /// </summary>
    private void SetUnits()
    {
        CarData data = CarData.Get(mCar);
        foreach (UnitData unitData in data.mUnits)
        {
            switch (unitData.mName[0])
            {
            case 'P':
                mChassis.Add(new ServiceUnit(unitData));
                break;
            case 'S':
                mEngine.Add(new ServiceUnit(unitData));
                break;
            case 'K':
                mWheel.Add(new ServiceUnit(unitData));
                break;
            default:
                Debug.Log("Unknown UnitData: " + unitData.mName);
                break;
            }
        }
    }

    private void SetData()
    {
        // Example: level 7 and workshop level 4 give (7 + 8) / 5 = 3, so 300 cash; a factor under
        // 1 is raised to 1, giving 100.
        float levelFactor = (Player.mLevel + (Player.mWorkshopLevel * 2)) / 5;
        mCash += (int)(100f * ((levelFactor < 1f) ? 1f : levelFactor));
        mWorkshopPoints = 1 + mFast;
        // Example: three distinct units to detach add 45.
        mTime += mSetDetachedFirst.Count * 15;
        // Upper bounds are exclusive: rush 1 gives 240 to 359 ticks, rush 2 gives 120 to 179, a
        // normal order 600 to 899.
        switch (mFast)
        {
        case 1:
            mAvailableTime = Random.Range(240, 360);
            break;
        case 2:
            mAvailableTime = Random.Range(120, 180);
            break;
        default:
            mAvailableTime = Random.Range(600, 900);
            break;
        }
    }

    /// <summary>
    /// Counts groups with at least one red or yellow unit and records their indices in order;
    /// example: red in group 0 and yellow in group 2 give mGroupsCount 2 and mGroups 0, 2.
    /// mGroupsCount is not reset here, so one call per instance.
    /// </summary>
    private void SetGroups()
    {
        int index = 0;
        for (int i = 0; i < 3; i++)
        {
            if ((mUnitsRed[i] != 0) || (mUnitsYellow[i] != 0))
            {
                mGroupsCount++;
            }
        }
        for (int i = 0; i < 3; i++)
        {
            if ((mUnitsRed[i] != 0) || (mUnitsYellow[i] != 0))
            {
                mGroups[index++] = i;
            }
        }
    }

    /// <summary>
    /// Restores a saved unit status: the code's first letter picks the list, and the first unit
    /// with an equal code gets the status. An unknown letter is logged; a known letter with no
    /// matching code is ignored silently.
    /// </summary>
    private void SetStatus(string code, int status)
    {
        switch (code[0])
        {
        case 'C':
            foreach (ServiceUnit unit in mChassis)
            {
                if (unit.mData.mCode == code)
                {
                    SetStatus(unit, status);
                    return;
                }
            }
            break;

        case 'E':
            foreach (ServiceUnit unit in mEngine)
            {
                if (unit.mData.mCode == code)
                {
                    SetStatus(unit, status);
                    return;
                }
            }
            break;

        case 'W':
            foreach (ServiceUnit unit in mWheel)
            {
                if (unit.mData.mCode == code)
                {
                    SetStatus(unit, status);
                    return;
                }
            }
            break;
        default:
            Debug.Log("Unit not found: " + code);
            break;
        }
    }

    /// <summary>
    /// Counts the unit as red or yellow by the thresholds SetServiceRed and SetServiceYellow draw
    /// from, so loaded counters match those Set built. Points, cash and time are not recomputed;
    /// they come from their own saved items.
    /// </summary>
    private void SetStatus(ServiceUnit unit, int status)
    {
        unit.mStatus = status;
        if (status < mRed)
        {
            mUnitsRed[(int)unit.mData.mPart.mGroup]++;
            mUnitsRedCount++;
        }
        else if (status < mYellow)
        {
            mUnitsYellow[(int)unit.mData.mPart.mGroup]++;
            mUnitsYellowCount++;
        }
    }

    /// <summary>
    /// Draws a count from 2 to 6 that differs from the previous call's, then marks that many
    /// distinct random units whose part level is between 1 and the player's level. With fewer
    /// candidates all of them are marked; with none, nothing is.
    /// </summary>
    private void SetServiceAny(List<ServiceUnit> units)
    {
        int count;
        do
        {
            count = Random.Range(2, 7);
        }
        while (count == mFixCount);
        mFixCount = count;
        mSetServices.Clear();
        foreach (ServiceUnit unit in units)
        {
            if ((unit.mData.mPart.mLevel > 0) && (unit.mData.mPart.mLevel <= Player.mLevel))
            {
                mSetServices.Add(unit);
            }
        }
        while ((count > 0) && (mSetServices.Count > 0))
        {
            ServiceUnit unit = mSetServices[Random.Range(0, mSetServices.Count)];
            mSetServices.Remove(unit);
            SetService(unit);
            count--;
        }
    }

    /// <summary>
    /// Marks 4 to 9 distinct random units, removing each from the given list, so the caller's list
    /// shrinks by the number marked.
    /// </summary>
    private void SetService(List<ServiceUnit> units)
    {
        int count = Random.Range(4, 10);
        while ((count > 0) && (units.Count > 0))
        {
            ServiceUnit unit = units[Random.Range(0, units.Count)];
            units.Remove(unit);
            SetService(unit);
            count--;
        }
    }

    private void SetService(ServiceUnit unit)
    {
        // Two of the three outcomes mark red, so a unit is red with chance 2/3 and yellow with
        // 1/3.
        switch (Random.Range(0, 3))
        {
            case 0: SetServiceRed(unit); break;
            case 1: SetServiceYellow(unit); break;
			case 2:	SetServiceRed(unit); break;
        }
    }

    /// <summary>
    /// Red unit: status 1 to 33 and the part's points once; SetData adds 10 cash and 20 time.
    /// </summary>
    private void SetServiceRed(ServiceUnit unit)
    {
        unit.mStatus = Random.Range(1, mRed);
        mUnitsRed[(int)unit.mData.mPart.mGroup]++;
        mUnitsRedCount++;
        mPlayerPoints += unit.mData.mPart.mPoints;
        SetData(unit);
    }

    /// <summary>
    /// Yellow unit: status 34 to 66, twice the part's points, the part's cash and 20 time, plus 10
    /// cash and 20 time from SetData, so 40 time in all.
    /// </summary>
    private void SetServiceYellow(ServiceUnit unit)
    {
        unit.mStatus = Random.Range(mRed, mYellow);
        mUnitsYellow[(int)unit.mData.mPart.mGroup]++;
        mUnitsYellowCount++;
        mPlayerPoints += unit.mData.mPart.mPoints * 2;
        mCash += unit.mData.mPart.mCash;
        mTime += 20;
        SetData(unit);
    }

    /// <summary>
    /// Bookkeeping shared by every marked unit. Example: a red unit with two detach prerequisites
    /// not yet listed adds 10 cash and 20 time now, then 30 time when SetData() counts the list.
    /// </summary>
    private void SetData(ServiceUnit unit)
    {
        if (unit.mData.mPart.mLevel > mPlayerLevel)
        {
            mPlayerLevel = unit.mData.mPart.mLevel;
        }
        mCash += 10;
        mTime += 20;
        foreach (UnitData data in unit.mData.mDetachedAll)
        {
            if (mSetDetachedFirst.IndexOf(data) == -1)
            {
                mSetDetachedFirst.Add(data);
            }
        }
    }

    public int GetUnitsToFix(int group)
    {
        return mUnitsRed[group] + mUnitsYellow[group];
    }

    /// <summary>
    /// Chooses a client picture index from the texture frames, skipping those used by current
    /// offers and by the order on the player's car, so no two live orders share a client. The
    /// remaining list must not be empty.
    /// </summary>
    private int GetClient()
    {
        mSetClients.Clear();
        for (int i = 0; i < Content.mTextureClients.mFrames.Length; i++)
        {
            mSetClients.Add(i);
        }
        foreach (Service service in mAvailable)
        {
            mSetClients.Remove(service.mClient);
        }
        if (Player.mCar != null)
        {
            mSetClients.Remove(Player.mCar.mService.mClient);
        }
        return mSetClients[Random.Range(0, mSetClients.Count)];
    }

    /// <summary>
    /// Draws 0 to 17: 6 gives rush 1 and 12 gives rush 2, each 1 in 18; the other 16 values give a
    /// normal order.
    /// </summary>
    private int GetFast()
    {
        switch (Random.Range(0, 18))
        {
            case 6: return 1;
            case 12: return 2;
        }
        return 0;
    }

    /// <summary>
    /// Returns the car type least represented among current offers, skipping types whose licence is
    /// not bought (marked -1). Ties keep the lowest index because only a strictly smaller count
    /// moves the choice; index 0 is the starting candidate and is not checked for -1. Example:
    /// counts 2, 0, 1, -1 give index 1.
    /// </summary>
    private ECar GetCar()
    {
        for (int i = 0; i < (int)ECar.MAX; i++)
        {
            mSetCars[i] = 0;
        }
        foreach (Service service in mAvailable)
        {
            mSetCars[(int)service.mCar]++;
        }
        if (!Career.Get(ECareer.Licence2).mBought)
        {
            mSetCars[(int)ECar.VanCar] = -1;
        }
        if (!Career.Get(ECareer.Licence3).mBought)
        {
            mSetCars[(int)ECar.FamilyCar] = -1;
        }
        if (!Career.Get(ECareer.Licence4).mBought)
        {
            mSetCars[(int)ECar.SportCar] = -1;
        }
        int index = 0;
        int minCount = mSetCars[0];
        for (int j = 1; j < (int)ECar.MAX; j++)
        {
            if (mSetCars[j] != -1)
            {
                if (mSetCars[j] < minCount)
                {
                    index = j;
                    minCount = mSetCars[j];
                }
            }
        }
        return (ECar)index;
    }

    /// <summary>
    /// Counts the order's work time down by one per call until it reaches zero or the order is
    /// finished; mRefresh records Gui.mTime of the change.
    /// </summary>
    public void UpdateServiceTime()
    {
        if ((mTime > 0) && !mFinished)
        {
            mTime--;
            mRefresh = Gui.mTime;
        }
    }

    /// <summary>
    /// Repairing clears one yellow unit in the group.
    /// </summary>
    public void SetRepaired(int group)
    {
        mRepairedUnits++;
        mUnitsYellowCount--;
        mUnitsYellow[group]--;
    }

    /// <summary>
    /// Replacing clears one red unit in the group.
    /// </summary>
    public void SetReplaced(int group)
    {
        mReplacedUnits++;
        mUnitsRedCount--;
        mUnitsRed[group]--;
    }

    /// <summary>
    /// Writes one "Service" group. "Car" goes first because LoadData builds the unit lists when it
    /// reads it and the later "Unit" items are looked up in them. Colour components are stored as
    /// truncated 0 to 255 integers; group and red/yellow counters are not stored.
    /// </summary>
    public void SaveData()
    {
        Data.AddGroup("Service");
        Data.AddData("Car", (int)mCar);
        Data.AddData("Color", (int)(mColor.r * 255f), (int)(mColor.g * 255f), (int)(mColor.b * 255f));
        Data.AddData("Data", mData.mCode);
        Data.AddData("Client", mClient);
        Data.AddData("Level", mPlayerLevel);
        Data.AddData("Player", mPlayerPoints);
        Data.AddData("Workshop", mWorkshopPoints);
        Data.AddData("Fast", mFast);
        Data.AddData("Cash", mCash);
        Data.AddData("Time", mTime);
        Data.AddData("Available", mAvailableTime);
        Data.AddData("New", mNew);
        foreach (ServiceUnit unit in mChassis)
        {
            Data.AddData("Unit", unit.mData.mCode, unit.mStatus);
        }
        foreach (ServiceUnit unit in mEngine)
        {
            Data.AddData("Unit", unit.mData.mCode, unit.mStatus);
        }
        foreach (ServiceUnit unit in mWheel)
        {
            Data.AddData("Unit", unit.mData.mCode, unit.mStatus);
        }
    }

    /// <summary>
    /// Reads items in stored order, so "Car" must come before any "Unit" item. An unknown code in
    /// "Data" leaves mData null.
    /// </summary>
    public void LoadData(DataGroup group)
    {
        foreach (DataItem item in group.mItems)
        {
            switch (item.GetName())
            {
                case "Car":
                    mCar = (ECar)item.GetInt(0);
                    SetUnits();
                    break;
                case "Color":
                    mColor.r = item.GetInt(0) / 255f;
                    mColor.g = item.GetInt(1) / 255f;
                    mColor.b = item.GetInt(2) / 255f;
                    break;
                case "Data":
                    mData = ServiceData.Get(item.GetString(0));
                    break;
                case "Client":
                    mClient = item.GetInt(0);
                    break;
                case "Level":
                    mPlayerLevel = item.GetInt(0);
                    break;
                case "Player":
                    mPlayerPoints = item.GetInt(0);
                    break;
                case "Workshop":
                    mWorkshopPoints = item.GetInt(0);
                    break;
                case "Fast":
                    mFast = item.GetInt(0);
                    break;
                case "Cash":
                    mCash = item.GetInt(0);
                    break;
                case "Time":
                    mTime = item.GetInt(0);
                    break;
                case "Available":
                    mAvailableTime = item.GetInt(0);
                    break;
                case "New":
                    mNew = item.GetBool(0);
                    break;
                case "Unit":
                    SetStatus(item.GetString(0), item.GetInt(1));
                    break;
            }
        }
        // Rebuilds the group list from the counters SetStatus restored.
        SetGroups();
    }

    /// <summary>
    /// Rewrites "Services.dat": one group per offer, then a "Data" group with the repeat guards,
    /// the countdown, and whether the orders button item has any colour other than white.
    /// </summary>
    public static void Save()
    {
        Data.Prepare();
        foreach (Service service in mAvailable)
        {
            service.SaveData();
        }
        Data.AddGroup("Data");
        Data.AddData("Count", mFixCount);
        Data.AddData("Group", mFixGroup);
        Data.AddData("Time", mTimeNew);
        if (Gui.mButtonOrders != null)
        {
            GuiItem item = Gui.mButtonOrders.GetItem(1);
            if (item != null)
            {
                Data.AddData("New", (item.GetColor() == Color.white) ? false : true);
            }
        }
        Data.Save("Services.dat");
    }

    /// <summary>
    /// Each "Service" group becomes an offer through Add(Service), so it also reaches Gui.mOrders;
    /// the "Data" group restores the statics Save wrote.
    /// </summary>
    public static void Load()
    {
        Data.Load("Services.dat");
        foreach (DataGroup group in Data.mGroups)
        {
            switch (group.mName)
            {
            case "Service":
                Add(new Service(group));
                break;
                
            case "Data":
                foreach (DataItem item in group.mItems)
                {
                    switch (item.GetName())
                    {
                        case "Count": mFixCount = item.GetInt(0); break;
                        case "Group": mFixGroup = item.GetInt(0); break;
                        case "Time": mTimeNew = item.GetInt(0); break;
                        case "New": Gui.SetNewOrder(item.GetBool(0)); break;
                    }
                }
                break;
            }
        }
    }

    /// <summary>
    /// Starts the countdown only while it is still 0, for example when no saved timer was loaded.
    /// </summary>
    public static void Init()
    {
        if (mTimeNew == 0)
        {
            SetNextTimeNew();
        }
    }

    public static void Add(int count)
    {
        for (int i = 0; i < count; i++)
        {
            Add();
        }
    }

    /// <summary>
    /// Creates an offer only while fewer than five exist, but always reschedules, so at the cap the
    /// countdown simply restarts.
    /// </summary>
    public static void Add()
    {
        if (mAvailable.Count < 5)
        {
            Service service = new Service();
            service.Set();
            Add(service);
            Gui.SetNewOrder(true);
        }
        SetNextTimeNew();
    }

    /// <summary>
    /// Unlike Add, ignores the five-offer cap.
    /// </summary>
    public static void AddTutorial()
    {
        Service service = new Service();
        service.SetTutorial();
        Add(service);
        Gui.SetNewOrder(true);
        SetNextTimeNew();
    }

    /// <summary>
    /// Keeps the offer list and the GUI order list in step; Remove later expects mGui to be
    /// assigned.
    /// </summary>
    public static void Add(Service service)
    {
        mAvailable.Add(service);
        Gui.mOrders.Add(service);
    }

    /// <summary>
    /// With fewer than three offers left and the next one more than 10 ticks away, the countdown is
    /// cut to 1 to 9.
    /// </summary>
    public static void Remove(Service service)
    {
        service.mGui.mActive = false;
        mAvailable.Remove(service);
        if ((mAvailable.Count < 3) && (mTimeNew > 10))
        {
            SetNextTimeShortNew();
        }
    }

    public static void UpdateTime()
    {
        if (!mTimeFreeze)
        {
            // Runs backwards so Remove can delete the current item without skipping the next one.
            for (int i = mAvailable.Count - 1; i >= 0; i--)
            {
                Service item = mAvailable[i];
                item.mGui.mRefresh = Gui.mTime;
                item.mAvailableTime--;
                if (item.mAvailableTime <= 0)
                {
                    Remove(item);
                }
            }
        }
        // The new-offer countdown runs even while availability is frozen; Add resets it.
        mTimeNew--;
        if (mTimeNew <= 0)
        {
            Add();
        }
    }

    /// <summary>
    /// Below three offers the next arrives in 1 to 9 ticks, otherwise in 60 to 99.
    /// </summary>
    private static void SetNextTimeNew()
    {
        if (mAvailable.Count < 3)
        {
            SetNextTimeShortNew();
        }
        else
        {
            mTimeNew = Random.Range(60, 100);
        }
    }

    private static void SetNextTimeShortNew()
    {
        mTimeNew = Random.Range(1, 10);
    }

    /// <summary>
    /// Debug helper: builds units for one car type with another type's job and logs each chassis
    /// part name and level.
    /// </summary>
    public static void Check()
    {
        Service service = new Service();
        service.mData = ServiceData.Get(ECar.SportCar);
        service.mCar = ECar.FamilyCar;
        service.SetUnits();
        foreach (ServiceUnit unit in service.mChassis)
        {
            Debug.Log(unit.mData.mPart.mName + ": " + unit.mData.mPart.mLevel);
        }
    }

    /// <summary>
    /// Debug helper: logs the name followed by how many units in the list have a part level at or
    /// below the given level.
    /// </summary>
    public static void Check(string name, List<ServiceUnit> list, int level)
    {
        int count = 0;
        foreach (ServiceUnit unit in list)
        {
            if (unit.mData.mPart.mLevel <= level)
            {
                count++;
            }
        }
        Debug.Log(name + count);
    }
}
