/*
 * Keeps the catalogue of repairable parts along with their stock and pending deliveries. Each new
 * Part reads its group from the first letter of its name, its repair kind from a char and its
 * wrench from a short code, then adds itself to mParts. Init builds every part and also files it
 * into a chassis, engine or wheel list sorted by level. Buy either adds stock at once or queues
 * the part in mDelivery, where UpdateTime counts it down. Save and Load keep counts and pending
 * deliveries by code in Parts.dat, so Init must run before Load and Get.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Part {
    /// <summary>
    /// Orders parts by ascending mLevel for the Sort calls at the end of Init. List.Sort is not
    /// stable, so parts with equal level may end up in any order among themselves.
    /// </summary>
    public class PartsSort: IComparer<Part> {
        public int Compare(Part x, Part y) {
            return x.mLevel.CompareTo(y.mLevel);
        }
    }

    /// <summary>
    /// Holds every Part ever constructed and is filled by the constructor itself. Save, Load and
    /// code lookups walk this list.
    /// </summary>
    public static List<Part> mParts = new List<Part>();
    /// <summary>
    /// These group lists are filled only by Init, and Get searches one of them according to the
    /// name's first letter.
    /// </summary>
    public static List<Part> mChassis = new List<Part>();
    public static List<Part> mEngine = new List<Part>();
    public static List<Part> mWheel = new List<Part>();
    /// <summary>
    /// Holds parts waiting for a delivery. UpdateTime counts them down and drops each one once its
    /// stock arrives.
    /// </summary>
    public static List<Part> mDelivery = new List<Part>();

    public string mName;
    /// <summary>
    /// Key under which Save writes the part's stock and against which Load matches it.
    /// </summary>
    public string mCode;
    public EPartGroup mGroup = EPartGroup.None;
    public EPartRepair mRepair;
    public int mLevel;
    public int mPoints;
    public int mCash;
    public int mPrice;
    /// <summary>
    /// Stock on hand. Take and TakesClient lower it, while deliveries and fast purchases raise it.
    /// </summary>
    public int mCount;
    /// <summary>
    /// Units on the way and the UpdateTime ticks left until they arrive. Both are zero when nothing
    /// is pending.
    /// </summary>
    public int mDeliveryCount;
    public int mDeliveryTime;
    public int mIcon;
    public ETranslate mTranslate;
    /// <summary>
    /// Set to Gui.mTime whenever the stock or delivery state changes.
    /// </summary>
    public int mRefresh;
    public EPartWrench mWrench;
    /// <summary>
    /// Number parsed from the wrench code after its letter, e.g. 19 for S19. It stays zero for X.
    /// </summary>
    public int mWrenchSize;

    /// <summary>
    /// The argument order puts price before cash, and the repair char before the translation key,
    /// which is how Init passes them.
    /// </summary>
    public Part(string name, string code, int level, int points, int price, int cash, int count, int icon, string wrench, char repair, ETranslate translate) {
        mName = name;
        mCode = code;
        mLevel = level;
        mPoints = points;
        mPrice = price;
        mCash = cash;
        mCount = count;
        mIcon = icon;
        mTranslate = translate;

        // N gives Normal and V gives Vulcanization. Any other char only logs and leaves mRepair at
        // its default.
        switch(repair) {
            case 'N':
                mRepair = EPartRepair.Normal;
                break;
            case 'V':
                mRepair = EPartRepair.Vulcanization;
                break;
            default:
                Debug.Log("Unknown repair: " + repair);
                break;
        }

        // The group comes from the name prefix: P_ is chassis, S_ is engine and K_ is wheel, while
        // other letters keep None. An empty name throws here.
        switch(name[0]) {
            case 'P':
                mGroup = EPartGroup.Chassis;
                break;
            case 'S':
                mGroup = EPartGroup.Engine;
                break;
            case 'K':
                mGroup = EPartGroup.Wheel;
                break;
            default:
                Debug.Log("Unknown group: " + name);
                break;
        }

        // The wrench code is a letter plus a size. N and S set the kind, while X and unknown
        // letters leave mWrench at its default, so no size is parsed for them.
        switch(wrench[0]) {
            case 'X':
                break;
            case 'N':
                mWrench = EPartWrench.Normal;
                break;
            case 'S':
                mWrench = EPartWrench.Secket;
                break;
            default:
                Debug.Log("Unknown wrench: " + wrench);
                break;
        }
        // Example: S19 gives Secket with mWrenchSize 19, and N10 gives Normal with 10. int.Parse
        // throws if the text after the letter is not a number. Sizes outside the listed set are
        // still stored and only logged.
        if(mWrench != EPartWrench.None) {
            int size = mWrenchSize = int.Parse(wrench.Substring(1));
            switch(mWrench) {
                case EPartWrench.Normal:
                    if(size != 6 && size != 8 && size != 10 && size != 12 && size != 14)
                        Debug.Log("Unknown wrench size: " + mWrenchSize);
                    break;
                case EPartWrench.Secket:
                    if(size != 11 && size != 13 && size != 15 && size != 17 && size != 19)
                        Debug.Log("Unknown wrench size: " + mWrenchSize);
                    break;
            }
        }

        // Registration happens here, so a Part created anywhere becomes visible to Save and Load.
        mParts.Add(this);
    }

	/// <summary>
	/// Called once per UpdateTime tick. A part bought with 30 ticks left is delivered on the 30th
	/// call, and the false result tells UpdateTime to remove it from mDelivery.
	/// </summary>
	public bool UpdateDeliveryTime() {
        mRefresh = Gui.mTime;
        mDeliveryTime--;

        if(mDeliveryTime <= 0) {
            Delivered();
            return false;
        }
        return true;
	}

    /// <summary>
    /// With faster set, the units go straight into stock; otherwise they are queued for 30 ticks of
    /// UpdateTime. The cost is always charged by passing its negative to Player.SetCash, and only a
    /// positive cost is reported to Task.
    /// </summary>
    public void Buy(int count, int cost, bool faster) {
        mRefresh = Gui.mTime;

        if(faster)
            mCount += count;
        else {
            mDeliveryCount = count;
            mDeliveryTime = 30;
            mDelivery.Add(this);
        }

        if(cost > 0)
            Task.SetPartBought(count);
        Player.SetCash(-cost);
	}
	
	/// <summary>
	/// Skips the remaining countdown: stock is credited at once and the part leaves the queue, so
	/// UpdateTime no longer ticks it.
	/// </summary>
	public void DeliveryFaster() {
        Delivered();
        mDelivery.Remove(this);
	}
	
	/// <summary>
	/// Credits the pending units to stock and zeroes the delivery fields. Removing the part from
	/// mDelivery is left to the caller.
	/// </summary>
	void Delivered() {
        mRefresh = Gui.mTime;
        mCount += mDeliveryCount;
        DeliveryClear();
	}
	
	void DeliveryClear() {
		mDeliveryCount = 0;
		mDeliveryTime = 0;
	}

	/// <summary>
	/// When a delivery is pending, the unit is taken by cancelling the whole delivery and stock is
	/// untouched. The part stays in mDelivery, where the next tick takes its time below zero,
	/// Delivered adds nothing and UpdateTime removes it. Otherwise one unit leaves stock.
	/// </summary>
	public void TakesClient() {
		if(mDeliveryCount > 0)
            DeliveryClear();
        else
            mCount--;
	}

	public void Take() {
        mRefresh = Gui.mTime;
        mCount--;
	}

    /// <summary>
    /// Parts with a pending delivery are written with three values (count, delivery count, ticks
    /// left) and others with the count alone. Load uses that value count to tell them apart.
    /// </summary>
    public static void Save() {
        Data.Prepare();
        Data.AddGroup("Parts");
        foreach(Part part in mParts) {
            if(part.mDeliveryTime > 0)
                Data.AddData(part.mCode, part.mCount, part.mDeliveryCount, part.mDeliveryTime);
            else
                Data.AddData(part.mCode, part.mCount);
        }
        Data.Save("Parts.dat");
	}

    /// <summary>
    /// Restores values onto parts already in mParts, so Init must have run first. Codes with no
    /// matching part are ignored, and a file with no groups leaves everything as it is.
    /// </summary>
    public static void Load() {
        Data.Load("Parts.dat");

        if(Data.mGroups.Count == 0)
            return;

        string code = null;
        foreach(DataGroup group in Data.mGroups) {
            switch(group.mName) {
                case "Parts":
                    foreach(DataItem dataItem in group.mItems) {
                        code = dataItem.GetName();
                        foreach(Part part in mParts) {
                            if(part.mCode == code) {
                                part.mCount = dataItem.GetInt(0);
                                // More than one value means a delivery was pending when saved, so
                                // the part rejoins the delivery queue with its remaining ticks.
                                if(dataItem.GetCount() > 1) {
                                    part.mDeliveryCount = dataItem.GetInt(1);
                                    part.mDeliveryTime = dataItem.GetInt(2);
                                    mDelivery.Add(part);
                                }
                                // Codes are unique in Init, so the first match ends the search.
                                break;
                            }
                        }
                    }
                    break;
            }
        }
	}

    /// <summary>
    /// Each new Part already adds itself to mParts, so every part ends up both in mParts and in
    /// exactly one group list. The list it joins matches the group its name prefix gives.
    /// </summary>
    public static void Init() {
        mChassis.Add(new Part("P_DrazekKier", "C1", 7, 14, 150, 40, 0, 38, "X", 'N', ETranslate.PartP1));
        mChassis.Add(new Part("P_Katalizator", "C2", 7, 14, 1000, 250, 0, 37, "N10", 'N', ETranslate.PartP2));
        mChassis.Add(new Part("P_KoncDrazka", "C3", 7, 14, 100, 25, 0, 36, "N8", 'N', ETranslate.PartP3));
        mChassis.Add(new Part("P_PrzegubL", "C4", 15, 30, 400, 100, 0, 35, "S19", 'N', ETranslate.PartP4));
        mChassis.Add(new Part("P_PrzegubP", "C5", 15, 30, 400, 100, 0, 34, "S19", 'N', ETranslate.PartP5));
        mChassis.Add(new Part("P_Przekladnia", "C6", 16, 32, 1500, 400, 0, 33, "X", 'N', ETranslate.PartP6));
        mChassis.Add(new Part("P_Sprezyna", "C7", 13, 26, 150, 40, 0, 32, "X", 'N', ETranslate.PartP7));
        mChassis.Add(new Part("P_WahaczPL", "C8", 10, 20, 500, 125, 0, 31, "N14", 'N', ETranslate.PartP8));
        mChassis.Add(new Part("P_WahaczPP", "C9", 10, 20, 500, 125, 0, 30, "N14", 'N', ETranslate.PartP9));
        mChassis.Add(new Part("P_WahaczTL", "C10", 12, 24, 500, 125, 0, 29, "N14", 'N', ETranslate.PartP10));
        mChassis.Add(new Part("P_WahaczTP", "C11", 12, 24, 500, 125, 0, 28, "N14", 'N', ETranslate.PartP11));
        mChassis.Add(new Part("P_WahaczTuleja", "C12", 10, 20, 110, 30, 0, 27, "X", 'N', ETranslate.PartP12));
        mChassis.Add(new Part("P_WydKolektor", "C13", 4, 8, 600, 150, 0, 26, "N10", 'N', ETranslate.PartP13));
        mChassis.Add(new Part("P_WydRura1", "C14", 1, 2, 150, 125, 1, 25, "N6", 'N', ETranslate.PartP14));
        mChassis.Add(new Part("P_WydRura2", "C15", 1, 2, 100, 25, 1, 24, "N6", 'N', ETranslate.PartP15));
        mChassis.Add(new Part("P_WydRura3", "C16", 1, 2, 100, 25, 1, 23, "N6", 'N', ETranslate.PartP16));
        mChassis.Add(new Part("P_WydTlumik1", "C17", 4, 8, 250, 60, 0, 22, "N8", 'N', ETranslate.PartP17));
        mChassis.Add(new Part("P_WydTlumik2", "C18", 4, 8, 350, 80, 0, 21, "N8", 'N', ETranslate.PartP18));
        mChassis.Add(new Part("P_Dyfer", "C19", 19, 38, 2000, 500, 0, 51, "X", 'N', ETranslate.PartP19));
        mChassis.Add(new Part("P_PrzekladniaV6", "C20", 19, 38, 1700, 450, 0, 52, "X", 'N', ETranslate.PartP20));
        mChassis.Add(new Part("P_WahaczTLRWD", "C21", 16, 32, 450, 110, 0, 53, "N14", 'N', ETranslate.PartP21));
        mChassis.Add(new Part("P_WahaczTPRWD", "C22", 16, 32, 450, 110, 0, 54, "N14", 'N', ETranslate.PartP22));
        mChassis.Add(new Part("P_WalNapedowy", "C23", 20, 40, 1000, 250, 0, 55, "X", 'N', ETranslate.PartP23));
        mChassis.Add(new Part("P_WydKolektorV6", "C24", 17, 34, 1600, 350, 0, 56, "N10", 'N', ETranslate.PartP24));
        mChassis.Add(new Part("P_WydRura2V6", "C25", 1, 24, 200, 50, 0, 57, "N6", 'N', ETranslate.PartP25));
        mChassis.Add(new Part("P_WydRura3V6", "C26", 1, 26, 150, 40, 0, 58, "N6", 'N', ETranslate.PartP26));
        mChassis.Add(new Part("P_WydTlumik1PV6", "C27", 8, 16, 450, 110, 0, 59, "N8", 'N', ETranslate.PartP27));
        mChassis.Add(new Part("P_WydTlumik1LV6", "C28", 8, 16, 450, 110, 0, 60, "N8", 'N', ETranslate.PartP28));
        mChassis.Add(new Part("P_WydTlumik2V6", "C29", 9, 18, 600, 150, 0, 61, "N8", 'N', ETranslate.PartP29));
        mChassis.Add(new Part("P_WydTurbo", "C30", 9, 18, 250, 60, 0, 76, "N8", 'N', ETranslate.PartP30));
        mEngine.Add(new Part("S_Akumulator", "E1", 1, 2, 350, 80, 1, 20, "N8", 'N', ETranslate.PartS1));
        mEngine.Add(new Part("S_Alternator", "E2", 14, 28, 500, 125, 0, 19, "N8", 'N', ETranslate.PartS2));
        mEngine.Add(new Part("S_FiltrOleju", "E3", 5, 10, 50, 15, 0, 18, "X", 'N', ETranslate.PartS3));
        mEngine.Add(new Part("S_FiltrOlejuPokrywa", "E4", 5, 10, 100, 25, 0, 17, "X", 'N', ETranslate.PartS4));
        mEngine.Add(new Part("S_FiltrPow", "E5", 2, 4, 35, 10, 0, 16, "X", 'N', ETranslate.PartS5));
        mEngine.Add(new Part("S_FiltrPowObud", "E6", 2, 4, 350, 80, 0, 15, "N12", 'N', ETranslate.PartS6));
        mEngine.Add(new Part("S_FiltrPowPrzeplyw", "E7", 2, 4, 450, 110, 0, 14, "N8", 'N', ETranslate.PartS7));
        mEngine.Add(new Part("S_FiltrPowPrzewod", "E8", 2, 4, 100, 25, 0, 13, "X", 'N', ETranslate.PartS8));
        mEngine.Add(new Part("S_KorekOlej", "E9", 1, 2, 50, 15, 1, 12, "X", 'N', ETranslate.PartS9));
        mEngine.Add(new Part("S_Pokrywa", "E10", 0, 2, 250, 60, 1, 11, "X", 'N', ETranslate.PartS10));
        mEngine.Add(new Part("S_Rozrusznik", "E11", 8, 16, 200, 50, 0, 10, "N10", 'N', ETranslate.PartS11));
        mEngine.Add(new Part("S_RozrzNapinacz", "E12", 6, 12, 150, 125, 0, 9, "X", 'N', ETranslate.PartS12));
        mEngine.Add(new Part("S_RozrzPasek", "E13", 5, 10, 100, 25, 0, 8, "X", 'N', ETranslate.PartS13));
        mEngine.Add(new Part("S_RozrzPasekD", "E14", 5, 10, 140, 120, 0, 7, "X", 'N', ETranslate.PartS14));
        mEngine.Add(new Part("S_RozrzPompa", "E15", 8, 16, 300, 75, 0, 6, "N10", 'N', ETranslate.PartS15));
        mEngine.Add(new Part("S_RozrzRolka", "E16", 6, 12, 100, 25, 0, 5, "X", 'N', ETranslate.PartS16));
        mEngine.Add(new Part("S_RozrzRolka2", "E17", 6, 12, 100, 25, 0, 4, "X", 'N', ETranslate.PartS17));
        mEngine.Add(new Part("S_Skrzynia", "E18", 17, 34, 2000, 500, 0, 3, "N14", 'N', ETranslate.PartS18));
        mEngine.Add(new Part("S_Swieca", "E19", 1, 2, 30, 10, 4, 2, "S15", 'N', ETranslate.PartS19));
        mEngine.Add(new Part("S_ZapModul", "E20", 11, 22, 750, 190, 0, 1, "N8", 'N', ETranslate.PartS20));
        mEngine.Add(new Part("S_ZapPrzewody", "E21", 11, 22, 150, 40, 0, 0, "X", 'N', ETranslate.PartS21));
        mEngine.Add(new Part("S_FiltrPowPrzewodV6", "E22", 17, 34, 150, 40, 0, 62, "X", 'N', ETranslate.PartS22));
        mEngine.Add(new Part("S_PokrywaV6", "E23", 10, 20, 500, 125, 0, 63, "X", 'N', ETranslate.PartS23));
        mEngine.Add(new Part("S_RozrusznikV6", "E24", 18, 36, 550, 130, 0, 64, "N10", 'N', ETranslate.PartS24));
        mEngine.Add(new Part("S_RozrzPasekDV6", "E25", 15, 30, 220, 55, 0, 65, "X", 'N', ETranslate.PartS25));
        mEngine.Add(new Part("S_RozrzPasekV6", "E26", 15, 15, 100, 25, 0, 66, "X", 'N', ETranslate.PartS26));
        mEngine.Add(new Part("S_SkrzyniaV6P", "E27", 21, 42, 4000, 1000, 0, 67, "N14", 'N', ETranslate.PartS27));
        mEngine.Add(new Part("S_SkrzyniaRWD", "E28", 22, 44, 4000, 1000, 0, 68, "N14", 'N', ETranslate.PartS28));
        mEngine.Add(new Part("S_ZapPrzewodyLV6", "E29", 11, 22, 300, 75, 0, 69, "X", 'N', ETranslate.PartS29));
        mEngine.Add(new Part("S_ZapPrzewodyPV6", "E30", 11, 22, 300, 75, 0, 70, "X", 'N', ETranslate.PartS30));
        mEngine.Add(new Part("S_Turbosprezarka", "E31", 18, 36, 800, 200, 0, 72, "N6", 'N', ETranslate.PartS31));
        mEngine.Add(new Part("S_TurboRura2", "E32", 7, 14, 250, 60, 0, 73, "N8", 'N', ETranslate.PartS32));
        mEngine.Add(new Part("S_KolektorTurbo", "E33", 16, 32, 150, 40, 0, 74, "N6", 'N', ETranslate.PartS33));
        mEngine.Add(new Part("S_TurboChlodzenie", "E34", 14, 28, 350, 80, 0, 75, "N6", 'N', ETranslate.PartS34));
        mEngine.Add(new Part("S_TurboRura1", "E35", 7, 14, 150, 40, 0, 77, "N8", 'N', ETranslate.PartS35));
        mEngine.Add(new Part("S_FiltrPowPrzewodTurbo", "E36", 4, 8, 150, 40, 0, 78, "X", 'N', ETranslate.PartS36));
        mWheel.Add(new Part("K_AmortyzatorPL", "W1", 13, 26, 150, 40, 0, 48, "N12", 'N', ETranslate.PartK1));
        mWheel.Add(new Part("K_AmortyzatorPP", "W2", 13, 26, 150, 40, 0, 47, "N12", 'N', ETranslate.PartK2));
        mWheel.Add(new Part("K_AmortyzatorT", "W3", 12, 24, 100, 25, 0, 46, "N10", 'N', ETranslate.PartK3));
        mWheel.Add(new Part("K_KlocekA", "W4", 3, 6, 50, 15, 0, 45, "X", 'N', ETranslate.PartK4));
        mWheel.Add(new Part("K_KlocekB", "W5", 3, 6, 50, 15, 0, 44, "X", 'N', ETranslate.PartK5));
        mWheel.Add(new Part("K_Kolo", "W6", 1, 2, 500, 125, 2, 43, "S17", 'V', ETranslate.PartK6));
        mWheel.Add(new Part("K_Lacznik", "W7", 9, 18, 50, 15, 0, 42, "N6", 'N', ETranslate.PartK7));
        mWheel.Add(new Part("K_SprezynaP", "W8", 9, 18, 240, 55, 0, 41, "X", 'N', ETranslate.PartK8));
        mWheel.Add(new Part("K_Szczeki", "W9", 3, 6, 400, 100, 0, 40, "N8", 'N', ETranslate.PartK9));
        mWheel.Add(new Part("K_Tarcza", "W10", 6, 12, 200, 50, 0, 39, "X", 'N', ETranslate.PartK10));
        mWheel.Add(new Part("K_AmortyzatorPLS", "W11", 14, 28, 150, 40, 0, 49, "N12", 'N', ETranslate.PartK11));
        mWheel.Add(new Part("K_AmortyzatorPPS", "W12", 14, 28, 150, 40, 0, 50, "N12", 'N', ETranslate.PartK12));
        mWheel.Add(new Part("K_KoloS", "W13", 3, 6, 750, 190, 0, 71, "S17", 'V', ETranslate.PartK13));

        // Sorting runs once, after all parts are added, so each group list ends in level order
        // rather than in the order written here.
        mChassis.Sort(new PartsSort());
        mEngine.Sort(new PartsSort());
        mWheel.Sort(new PartsSort());
    }

    /// <summary>
    /// Maps a scene name to a catalogue part. It returns null and logs when none matches.
    /// </summary>
    public static Part Get(string name) {
        // Names whose last underscore sits at index 3 or later lose their last two characters,
        // e.g. P_WahaczPL_1 becomes P_WahaczPL. P_WahaczPL stays as it is because its only
        // underscore is at index 1.
        name = name.LastIndexOf('_') < 3 ? name : name.Substring(0, name.Length - 2);
        // Names starting with K have their first three characters replaced by K_, e.g. K1_Kolo
        // becomes K_Kolo.
        if(name[0] == 'K')
            name = "K_" + name.Substring(3);

        // Only the list for the name's group is searched, by exact name.
        switch(name[0]) {
            case 'P':
                foreach(Part part in mChassis)
                    if(part.mName == name)
                        return part;
                break;
            case 'S':
                foreach(Part part in mEngine)
                    if(part.mName == name)
                        return part;
                break;
            case 'K':
                foreach(Part part in mWheel)
                    if(part.mName == name)
                        return part;
                break;
        }
        Debug.Log("Part not found: " + name);
        return null;
    }

    /// <summary>
    /// Walks the queue backwards so RemoveAt does not shift entries that are still to be visited.
    /// </summary>
    public static void UpdateTime() {
        if(mDelivery.Count == 0)
            return;
        for(int a = mDelivery.Count - 1; a >= 0; a--)
            if(!mDelivery[a].UpdateDeliveryTime())
                mDelivery.RemoveAt(a);
    }
}
