/*
 * Defines the unit lists of each car model and the lookups over them. Each car subclass fills the
 * inherited mUnits list in its constructor, and one shared instance of each is kept in a static
 * mData field that is built the first time that subclass is touched. Init sets up CarColors and
 * UnitData and then calls Prepare on the four shared cars, which hands each unit its owning car.
 * Callers reach a car through either Get overload, then query its units by name with GetUnit or by
 * a service character with GetUnitMaxLevel. A failed lookup logs a message and returns null or 0.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Car models that Get(ECar) can return. MAX equals 4, the count of the entries before it, and is
/// not a car, so Get(ECar.MAX) logs and returns null.
/// </summary>
public enum ECar
{
    TownCar,
    VanCar,
    FamilyCar,
    SportCar,
    MAX
};

public class CarData
{
    /// <summary>
    /// Units of this car, in the order the subclass constructor adds them. GetUnit and
    /// GetUnitMaxLevel scan it front to back, so if a name were repeated the earliest entry would
    /// win. It is an instance field, so each car keeps its own list even where unit names are the
    /// same across cars.
    /// </summary>
    public List<UnitData> mUnits = new List<UnitData>();

    /// <summary>
    /// mIcon and mIconColor each have four entries, as many as the ECar values before MAX. They are
    /// static and writable, so a change to either is seen everywhere.
    /// </summary>
    public static int[] mIcon = new int[]{ 0, 2, 4, 6 };
    public static int[] mIconColor = new int[] { 1, 3, 5, 7 };

    /// <summary>
    /// Startup entry point. CarColors and UnitData are set up before any car is prepared, so every
    /// per-unit Prepare call runs after those shared initializers. Reading each mData here also
    /// forces that subclass's static field, which runs its constructor and fills its list if that
    /// has not happened yet. Calling Init a second time prepares every unit again.
    /// </summary>
    public static void Init()
    {
        CarColors.Init();
        UnitData.Init();

        TownCar.mData.Prepare();
        VanCar.mData.Prepare();
        FamilyCar.mData.Prepare();
        SportCar.mData.Prepare();
    }

    /// <summary>
    /// Passes this car to UnitData.Prepare for each unit, in list order. An empty list does
    /// nothing.
    /// </summary>
    public void Prepare()
    {
        foreach (var u in mUnits)
            u.Prepare(this);
    }

    /// <summary>
    /// Linear, case-sensitive search on mName that returns the first match. For example, FamilyCar
    /// registers P_PrzekladniaV6 and not P_Przekladnia, so asking FamilyCar for P_Przekladnia walks
    /// the whole list, logs, and returns null, which callers must check.
    /// </summary>
    public UnitData GetUnit(string name)
    {
        foreach (var u in mUnits)
        {
            if (u.mName == name)
                return u;
        }

        Debug.Log("Can't find unit definition: " + name);
        return null;
    }

    /// <summary>
    /// Returns the highest mPart.mLevel among units whose mService string contains the given
    /// character. Because level starts at 0 and only strictly larger values replace it, units with
    /// level 0 or below never count. If two matching units have levels 2 and 3, the result is 3. If
    /// none match, or every match has level 0 or less, the result is 0 and a message is logged.
    /// </summary>
    public int GetUnitMaxLevel(char code)
    {
        int level = 0;
        foreach(var u in mUnits)
        {
            // The && short-circuits, so mPart is read only for units whose service string holds
            // the code.
            if (u.mService.IndexOf(code) != -1 && u.mPart.mLevel > level)
                level = u.mPart.mLevel;
        }

        if( level == 0 )
            Debug.Log("Not find any unit definition: " + code);

        return level;
    }

    /// <summary>
    /// Maps an exact, case-sensitive model name to the shared static instance, so every caller gets
    /// the same object that Init prepared and any change to its units is seen by all holders. Any
    /// other string, including a different case, logs and returns null.
    /// </summary>
    public static CarData Get(string name)
    {
        switch(name)
        {
            case "TownCar": return TownCar.mData;
            case "VanCar": return VanCar.mData;
            case "FamilyCar": return FamilyCar.mData;
            case "SportCar": return SportCar.mData;
        }

        Debug.Log("Can't find car definition: " + name);
        return null;
    }

    /// <summary>
    /// Same mapping keyed by ECar. MAX, or any integer cast to ECar outside the four cars, falls
    /// through the switch and returns null after logging.
    /// </summary>
    public static CarData Get(ECar car)
    {
        switch (car)
        {
            case ECar.TownCar: return TownCar.mData;
            case ECar.VanCar: return VanCar.mData;
            case ECar.FamilyCar: return FamilyCar.mData;
            case ECar.SportCar: return SportCar.mData;
        }

        Debug.Log("Can't find car definition: " + car.ToString());
        return null;
    }
};

/////////////////////////////
public class TownCar : CarData
{
    /// <summary>
    /// Created by the static initializer, so this car's constructor runs once and every lookup
    /// shares the resulting object.
    /// </summary>
    public static CarData mData = new TownCar();

    /// <summary>
    /// Each UnitData takes a unit name, one of the six strings X, -X, Y, -Y, Z, -Z, and zero or
    /// more names of other units in this same list. Entries are grouped by prefix: P_, S_, and one
    /// group for each of K1 to K4. Prepare and the lookups see the units in the order they are
    /// added here.
    /// </summary>
    public TownCar()
    {
        mUnits.Add(new UnitData("P_DrazekKier_L", "-X", "P_KoncDrazka_L"));
        mUnits.Add(new UnitData("P_DrazekKier_P", "-X", "P_KoncDrazka_P"));
        mUnits.Add(new UnitData("P_KoncDrazka_L", "X"));
        mUnits.Add(new UnitData("P_KoncDrazka_P", "X"));                
        mUnits.Add(new UnitData("P_Katalizator", "Z", "P_WydRura2"));
        mUnits.Add(new UnitData("P_PrzegubL", "X"));
        mUnits.Add(new UnitData("P_PrzegubP", "-X"));
        mUnits.Add(new UnitData("P_Przekladnia", "Y", "P_DrazekKier_L", "P_DrazekKier_P"));
        mUnits.Add(new UnitData("P_Sprezyna_L", "Y", "P_WahaczTL"));
        mUnits.Add(new UnitData("P_Sprezyna_P", "Y", "P_WahaczTP"));
        mUnits.Add(new UnitData("P_WahaczPL", "-Y", "P_WahaczTuleja_L"));
        mUnits.Add(new UnitData("P_WahaczPP", "-Y", "P_WahaczTuleja_P"));
        mUnits.Add(new UnitData("P_WahaczTL", "-Y"));
        mUnits.Add(new UnitData("P_WahaczTP", "-Y", "P_WydTlumik1", "P_WydRura1"));
        mUnits.Add(new UnitData("P_WahaczTuleja_L", "-Z"));
        mUnits.Add(new UnitData("P_WahaczTuleja_P", "-Z"));
        // Trailing names form chains: P_WydKolektor names P_WydRura3, which names P_Katalizator,
        // then P_WydRura2, P_WydTlumik2 and P_WydRura1, ending at P_WydTlumik1, which names
        // nothing. Renaming a unit means updating every entry in this constructor that names it.
        mUnits.Add(new UnitData("P_WydKolektor", "-Z", "P_WydRura3"));
        mUnits.Add(new UnitData("P_WydRura1", "Z", "P_WydTlumik1"));
        mUnits.Add(new UnitData("P_WydRura2", "Z", "P_WydTlumik2"));
        mUnits.Add(new UnitData("P_WydRura3", "Z", "P_Katalizator"));
        mUnits.Add(new UnitData("P_WydTlumik1", "Z"));
        mUnits.Add(new UnitData("P_WydTlumik2", "Z", "P_WydRura1"));

        mUnits.Add(new UnitData("S_Akumulator", "Y"));
        mUnits.Add(new UnitData("S_Alternator", "X", "S_RozrzPasek"));
        mUnits.Add(new UnitData("S_FiltrOleju", "Y", "S_FiltrOlejuPokrywa"));
        mUnits.Add(new UnitData("S_FiltrOlejuPokrywa", "Y"));
        mUnits.Add(new UnitData("S_FiltrPow", "Y", "S_FiltrPowObud"));
        mUnits.Add(new UnitData("S_FiltrPowObud", "Y", "S_FiltrPowPrzeplyw"));
        mUnits.Add(new UnitData("S_FiltrPowPrzeplyw", "-X", "S_FiltrPowPrzewod"));
        mUnits.Add(new UnitData("S_FiltrPowPrzewod", "Y"));
        mUnits.Add(new UnitData("S_KorekOlej", "Y"));
        mUnits.Add(new UnitData("S_Pokrywa", "Y"));
        mUnits.Add(new UnitData("S_Rozrusznik", "-X"));
        mUnits.Add(new UnitData("S_RozrzNapinacz", "-X"));
        mUnits.Add(new UnitData("S_RozrzPasek", "-X"));
        mUnits.Add(new UnitData("S_RozrzPasekD", "-X", "S_RozrzNapinacz"));
        mUnits.Add(new UnitData("S_RozrzPompa", "-X", "S_RozrzPasekD"));
        mUnits.Add(new UnitData("S_RozrzRolka", "-X", "S_RozrzPasek", "S_RozrzPasekD"));
        mUnits.Add(new UnitData("S_RozrzRolka2", "-X", "S_RozrzPasek", "S_RozrzPasekD"));
        mUnits.Add(new UnitData("S_Skrzynia", "X", "S_Rozrusznik"));
        // All four S_Swieca entries name S_ZapPrzewody, which in turn names S_Pokrywa, so one name
        // can be referenced by several units.
        mUnits.Add(new UnitData("S_Swieca_1", "Y", "S_ZapPrzewody"));
        mUnits.Add(new UnitData("S_Swieca_2", "Y", "S_ZapPrzewody"));
        mUnits.Add(new UnitData("S_Swieca_3", "Y", "S_ZapPrzewody"));
        mUnits.Add(new UnitData("S_Swieca_4", "Y", "S_ZapPrzewody"));
        mUnits.Add(new UnitData("S_ZapModul", "Z", "S_ZapPrzewody"));
        mUnits.Add(new UnitData("S_ZapPrzewody", "-Z", "S_Pokrywa"));

        // K1 and K2 have eight units each. K3 and K4 have six, with no Lacznik or SprezynaP entry,
        // and their AmortyzatorT names no other unit.
        mUnits.Add(new UnitData("K1_AmortyzatorPL", "Y", "K1_Lacznik", "K1_SprezynaP"));
        mUnits.Add(new UnitData("K1_KlocekA", "-Z", "K1_Szczeki"));
        mUnits.Add(new UnitData("K1_KlocekB", "-Z", "K1_Szczeki"));
        mUnits.Add(new UnitData("K1_Kolo", "X"));
        mUnits.Add(new UnitData("K1_Lacznik", "X", "K1_Kolo"));
        mUnits.Add(new UnitData("K1_SprezynaP", "Y"));
        mUnits.Add(new UnitData("K1_Szczeki", "-Z", "K1_Kolo"));
        // K1_Tarcza names K1_KlocekA and K1_KlocekB. Both of those name K1_Szczeki, which names
        // K1_Kolo, so the group forms a three-step chain.
        mUnits.Add(new UnitData("K1_Tarcza", "X", "K1_KlocekA", "K1_KlocekB"));

        mUnits.Add(new UnitData("K2_AmortyzatorPP", "Y", "K2_Lacznik", "K2_SprezynaP"));
        mUnits.Add(new UnitData("K2_KlocekA", "-Z", "K2_Szczeki"));
        mUnits.Add(new UnitData("K2_KlocekB", "-Z", "K2_Szczeki"));
        mUnits.Add(new UnitData("K2_Kolo", "X"));
        mUnits.Add(new UnitData("K2_Lacznik", "X", "K2_Kolo"));
        mUnits.Add(new UnitData("K2_SprezynaP", "Y"));
        mUnits.Add(new UnitData("K2_Szczeki", "-Z", "K2_Kolo"));
        mUnits.Add(new UnitData("K2_Tarcza", "X", "K2_KlocekA", "K2_KlocekB"));

        mUnits.Add(new UnitData("K3_AmortyzatorT", "Y"));
        mUnits.Add(new UnitData("K3_KlocekA", "-Z", "K3_Szczeki"));
        mUnits.Add(new UnitData("K3_KlocekB", "-Z", "K3_Szczeki"));
        mUnits.Add(new UnitData("K3_Kolo", "X"));
        mUnits.Add(new UnitData("K3_Szczeki", "-Z", "K3_Kolo"));
        mUnits.Add(new UnitData("K3_Tarcza", "X", "K3_KlocekA", "K3_KlocekB"));

        mUnits.Add(new UnitData("K4_AmortyzatorT", "Y"));
        mUnits.Add(new UnitData("K4_KlocekA", "-Z", "K4_Szczeki"));
        mUnits.Add(new UnitData("K4_KlocekB", "-Z", "K4_Szczeki"));
        mUnits.Add(new UnitData("K4_Kolo", "X"));
        mUnits.Add(new UnitData("K4_Szczeki", "-Z", "K4_Kolo"));
        mUnits.Add(new UnitData("K4_Tarcza", "X", "K4_KlocekA", "K4_KlocekB"));
    }
}

///////////////////////////////
public class VanCar : CarData
{
    /// <summary>
    /// Shared VanCar instance, built by its static initializer in the same way as TownCar.mData.
    /// </summary>
    public static CarData mData = new VanCar();

    /// <summary>
    /// Same layout as TownCar, with these differences: P_WydKolektor is absent and P_WydTurbo is
    /// added. S_FiltrPowPrzeplyw names S_FiltrPowPrzewodTurbo instead of S_FiltrPowPrzewod, and
    /// five turbo entries are added. As a result, GetUnit on this car for S_FiltrPowPrzewod logs
    /// and returns null.
    /// </summary>
    public VanCar()
    {
        mUnits.Add(new UnitData("P_DrazekKier_L", "-X", "P_KoncDrazka_L"));
        mUnits.Add(new UnitData("P_DrazekKier_P", "-X", "P_KoncDrazka_P"));
        mUnits.Add(new UnitData("P_KoncDrazka_L", "X"));
        mUnits.Add(new UnitData("P_KoncDrazka_P", "X"));
        mUnits.Add(new UnitData("P_Katalizator", "Z", "P_WydRura2"));
        mUnits.Add(new UnitData("P_PrzegubL", "X"));
        mUnits.Add(new UnitData("P_PrzegubP", "-X"));
        mUnits.Add(new UnitData("P_Przekladnia", "Y", "P_DrazekKier_L", "P_DrazekKier_P"));
        mUnits.Add(new UnitData("P_Sprezyna_L", "Y", "P_WahaczTL"));
        mUnits.Add(new UnitData("P_Sprezyna_P", "Y", "P_WahaczTP"));
        mUnits.Add(new UnitData("P_WahaczPL", "-Y", "P_WahaczTuleja_L"));
        mUnits.Add(new UnitData("P_WahaczPP", "-Y", "P_WahaczTuleja_P"));
        mUnits.Add(new UnitData("P_WahaczTL", "-Y"));
        mUnits.Add(new UnitData("P_WahaczTP", "-Y", "P_WydTlumik1", "P_WydRura1"));
        mUnits.Add(new UnitData("P_WahaczTuleja_L", "-Z"));
        mUnits.Add(new UnitData("P_WahaczTuleja_P", "-Z"));
        mUnits.Add(new UnitData("P_WydRura1", "Z", "P_WydTlumik1"));
        mUnits.Add(new UnitData("P_WydRura2", "Z", "P_WydTlumik2"));
        mUnits.Add(new UnitData("P_WydRura3", "Z", "P_Katalizator"));
        mUnits.Add(new UnitData("P_WydTlumik1", "Z"));
        mUnits.Add(new UnitData("P_WydTlumik2", "Z", "P_WydRura1"));
        // P_WydTurbo names no other unit, and no entry in this list names it.
        mUnits.Add(new UnitData("P_WydTurbo", "-Z"));

        mUnits.Add(new UnitData("S_Akumulator", "Y"));
        mUnits.Add(new UnitData("S_Alternator", "X", "S_RozrzPasek"));
        mUnits.Add(new UnitData("S_FiltrOleju", "Y", "S_FiltrOlejuPokrywa"));
        mUnits.Add(new UnitData("S_FiltrOlejuPokrywa", "Y"));
        mUnits.Add(new UnitData("S_FiltrPow", "Y", "S_FiltrPowObud"));
        mUnits.Add(new UnitData("S_FiltrPowObud", "Y", "S_FiltrPowPrzeplyw"));
        mUnits.Add(new UnitData("S_FiltrPowPrzeplyw", "-X", "S_FiltrPowPrzewodTurbo"));
        mUnits.Add(new UnitData("S_FiltrPowPrzewodTurbo", "Y"));
        mUnits.Add(new UnitData("S_KolektorTurbo", "-Z", "S_Turbosprezarka"));
        mUnits.Add(new UnitData("S_KorekOlej", "Y"));
        mUnits.Add(new UnitData("S_Pokrywa", "Y"));        
        mUnits.Add(new UnitData("S_Rozrusznik", "-X"));
        mUnits.Add(new UnitData("S_RozrzNapinacz", "-X"));
        mUnits.Add(new UnitData("S_RozrzPasek", "-X"));
        mUnits.Add(new UnitData("S_RozrzPasekD", "-X", "S_RozrzNapinacz"));
        mUnits.Add(new UnitData("S_RozrzPompa", "-X", "S_RozrzPasekD"));
        mUnits.Add(new UnitData("S_RozrzRolka", "-X", "S_RozrzPasek", "S_RozrzPasekD"));
        mUnits.Add(new UnitData("S_RozrzRolka2", "-X", "S_RozrzPasek", "S_RozrzPasekD"));
        mUnits.Add(new UnitData("S_Skrzynia", "X", "S_Rozrusznik"));
        mUnits.Add(new UnitData("S_Swieca_1", "Y", "S_ZapPrzewody"));
        mUnits.Add(new UnitData("S_Swieca_2", "Y", "S_ZapPrzewody"));
        mUnits.Add(new UnitData("S_Swieca_3", "Y", "S_ZapPrzewody"));
        mUnits.Add(new UnitData("S_Swieca_4", "Y", "S_ZapPrzewody"));
        mUnits.Add(new UnitData("S_ZapModul", "Z", "S_ZapPrzewody"));
        mUnits.Add(new UnitData("S_ZapPrzewody", "-Z", "S_Pokrywa"));
        mUnits.Add(new UnitData("S_TurboChlodzenie", "Y", "S_TurboRura2"));
        mUnits.Add(new UnitData("S_TurboRura1", "X", "S_TurboChlodzenie"));
        mUnits.Add(new UnitData("S_TurboRura2", "-X"));
        // S_Turbosprezarka names two units. One is the chain S_TurboRura1, S_TurboChlodzenie,
        // S_TurboRura2. The other is S_FiltrPowPrzewodTurbo, which S_FiltrPowPrzeplyw also names.
        mUnits.Add(new UnitData("S_Turbosprezarka", "-Y", "S_TurboRura1", "S_FiltrPowPrzewodTurbo"));

        mUnits.Add(new UnitData("K1_AmortyzatorPL", "Y", "K1_Lacznik", "K1_SprezynaP"));
        mUnits.Add(new UnitData("K1_KlocekA", "-Z", "K1_Szczeki"));
        mUnits.Add(new UnitData("K1_KlocekB", "-Z", "K1_Szczeki"));
        mUnits.Add(new UnitData("K1_Kolo", "X"));
        mUnits.Add(new UnitData("K1_Lacznik", "X", "K1_Kolo"));
        mUnits.Add(new UnitData("K1_SprezynaP", "Y"));
        mUnits.Add(new UnitData("K1_Szczeki", "-Z", "K1_Kolo"));
        mUnits.Add(new UnitData("K1_Tarcza", "X", "K1_KlocekA", "K1_KlocekB"));

        mUnits.Add(new UnitData("K2_AmortyzatorPP", "Y", "K2_Lacznik", "K2_SprezynaP"));
        mUnits.Add(new UnitData("K2_KlocekA", "-Z", "K2_Szczeki"));
        mUnits.Add(new UnitData("K2_KlocekB", "-Z", "K2_Szczeki"));
        mUnits.Add(new UnitData("K2_Kolo", "X"));
        mUnits.Add(new UnitData("K2_Lacznik", "X", "K2_Kolo"));
        mUnits.Add(new UnitData("K2_SprezynaP", "Y"));
        mUnits.Add(new UnitData("K2_Szczeki", "-Z", "K2_Kolo"));
        mUnits.Add(new UnitData("K2_Tarcza", "X", "K2_KlocekA", "K2_KlocekB"));

        mUnits.Add(new UnitData("K3_AmortyzatorT", "Y"));
        mUnits.Add(new UnitData("K3_KlocekA", "-Z", "K3_Szczeki"));
        mUnits.Add(new UnitData("K3_KlocekB", "-Z", "K3_Szczeki"));
        mUnits.Add(new UnitData("K3_Kolo", "X"));
        mUnits.Add(new UnitData("K3_Szczeki", "-Z", "K3_Kolo"));
        mUnits.Add(new UnitData("K3_Tarcza", "X", "K3_KlocekA", "K3_KlocekB"));

        mUnits.Add(new UnitData("K4_AmortyzatorT", "Y"));
        mUnits.Add(new UnitData("K4_KlocekA", "-Z", "K4_Szczeki"));
        mUnits.Add(new UnitData("K4_KlocekB", "-Z", "K4_Szczeki"));
        mUnits.Add(new UnitData("K4_Kolo", "X"));
        mUnits.Add(new UnitData("K4_Szczeki", "-Z", "K4_Kolo"));
        mUnits.Add(new UnitData("K4_Tarcza", "X", "K4_KlocekA", "K4_KlocekB"));
    }
}

///////////////////////////////
public class FamilyCar : CarData
{
    /// <summary>
    /// Shared FamilyCar instance, built the first time the type is used.
    /// </summary>
    public static CarData mData = new FamilyCar();

    /// <summary>
    /// Several units that the other cars share appear here under V6 or RWD suffixed names, such as
    /// P_PrzekladniaV6, S_PokrywaV6, S_RozrusznikV6 and S_SkrzyniaRWD. Lookups by the plain names
    /// used in TownCar therefore return null on this car. It also adds P_Dyfer and P_WalNapedowy
    /// and has six S_Swieca entries and two S_ZapModul entries.
    /// </summary>
    public FamilyCar()
    {
        mUnits.Add(new UnitData("P_DrazekKier_L", "-X", "P_KoncDrazka_L"));
        mUnits.Add(new UnitData("P_DrazekKier_P", "-X", "P_KoncDrazka_P"));
        mUnits.Add(new UnitData("P_KoncDrazka_L", "X"));
        mUnits.Add(new UnitData("P_KoncDrazka_P", "X"));
        mUnits.Add(new UnitData("P_Dyfer", "X", "P_PrzegubL", "P_PrzegubP"));
        mUnits.Add(new UnitData("P_Katalizator", "Z", "P_WydRura2V6"));
        mUnits.Add(new UnitData("P_PrzegubL", "X"));
        mUnits.Add(new UnitData("P_PrzegubP", "-X"));
        mUnits.Add(new UnitData("P_PrzekladniaV6", "Y", "P_DrazekKier_L", "P_DrazekKier_P"));
        mUnits.Add(new UnitData("P_Sprezyna_L", "Y", "P_WahaczTLRWD"));
        mUnits.Add(new UnitData("P_Sprezyna_P", "Y", "P_WahaczTPRWD"));
        mUnits.Add(new UnitData("P_WahaczPL", "-Y", "P_WahaczTuleja_L"));
        mUnits.Add(new UnitData("P_WahaczPP", "-Y", "P_WahaczTuleja_P"));
        mUnits.Add(new UnitData("P_WahaczTLRWD", "-Y"));
        mUnits.Add(new UnitData("P_WahaczTPRWD", "-Y", "P_WydTlumik1PV6"));
        mUnits.Add(new UnitData("P_WahaczTuleja_L", "-Z"));
        mUnits.Add(new UnitData("P_WahaczTuleja_P", "-Z"));
        // P_WalNapedowy names P_Dyfer, which names P_PrzegubL and P_PrzegubP. This chain exists
        // only in this car.
        mUnits.Add(new UnitData("P_WalNapedowy", "Z", "P_Dyfer"));
        mUnits.Add(new UnitData("P_WydKolektorV6", "-Z", "P_WydRura3V6"));
        mUnits.Add(new UnitData("P_WydRura2V6", "Z", "P_WydTlumik2"));
        mUnits.Add(new UnitData("P_WydRura3V6", "Z", "P_Katalizator"));
        mUnits.Add(new UnitData("P_WydTlumik1PV6", "Z"));
        mUnits.Add(new UnitData("P_WydTlumik2", "Z", "P_WydTlumik1PV6"));

        mUnits.Add(new UnitData("S_Akumulator", "Y"));
        mUnits.Add(new UnitData("S_Alternator", "X", "S_RozrzPasekV6"));
        mUnits.Add(new UnitData("S_FiltrOleju", "Y", "S_FiltrOlejuPokrywa"));
        mUnits.Add(new UnitData("S_FiltrOlejuPokrywa", "Y"));
        mUnits.Add(new UnitData("S_FiltrPow", "Y", "S_FiltrPowObud"));
        mUnits.Add(new UnitData("S_FiltrPowObud", "Y", "S_FiltrPowPrzeplyw"));
        mUnits.Add(new UnitData("S_FiltrPowPrzeplyw", "-X", "S_FiltrPowPrzewodV6"));
        mUnits.Add(new UnitData("S_FiltrPowPrzewodV6", "Y", "S_PokrywaV6"));
        mUnits.Add(new UnitData("S_PokrywaV6", "Y"));
        mUnits.Add(new UnitData("S_RozrusznikV6", "-X"));
        mUnits.Add(new UnitData("S_RozrzNapinacz", "-X"));
        mUnits.Add(new UnitData("S_RozrzPasekV6", "-X"));
        mUnits.Add(new UnitData("S_RozrzPasekDV6", "-X", "S_RozrzNapinacz"));
        mUnits.Add(new UnitData("S_RozrzPompa", "-X", "S_RozrzPasekDV6"));
        mUnits.Add(new UnitData("S_RozrzRolka", "-X", "S_RozrzPasekV6", "S_RozrzPasekDV6"));
        mUnits.Add(new UnitData("S_RozrzRolka2", "-X", "S_RozrzPasekV6", "S_RozrzPasekDV6"));
        mUnits.Add(new UnitData("S_SkrzyniaRWD", "X", "S_RozrusznikV6"));// RWD
        // The six S_Swieca entries are split between two units: 1 to 3 name S_ZapPrzewodyPV6 and 4
        // to 6 name S_ZapPrzewodyLV6. Both of those name S_PokrywaV6, as does S_FiltrPowPrzewodV6.
        mUnits.Add(new UnitData("S_Swieca_1", "Y", "S_ZapPrzewodyPV6"));
        mUnits.Add(new UnitData("S_Swieca_2", "Y", "S_ZapPrzewodyPV6"));
        mUnits.Add(new UnitData("S_Swieca_3", "Y", "S_ZapPrzewodyPV6"));
        mUnits.Add(new UnitData("S_Swieca_4", "Y", "S_ZapPrzewodyLV6"));
        mUnits.Add(new UnitData("S_Swieca_5", "Y", "S_ZapPrzewodyLV6"));
        mUnits.Add(new UnitData("S_Swieca_6", "Y", "S_ZapPrzewodyLV6"));
        // S_ZapModul_1 uses -X and S_ZapModul_2 uses X, and the two S_ZapPrzewody entries below
        // differ in the same way on Z, whereas TownCar's single S_ZapModul uses Z.
        mUnits.Add(new UnitData("S_ZapModul_1", "-X", "S_ZapPrzewodyLV6"));
        mUnits.Add(new UnitData("S_ZapModul_2", "X", "S_ZapPrzewodyPV6"));
        mUnits.Add(new UnitData("S_ZapPrzewodyLV6", "Z", "S_PokrywaV6"));
        mUnits.Add(new UnitData("S_ZapPrzewodyPV6", "-Z", "S_PokrywaV6"));

        // The K1 to K4 groups match those of TownCar and VanCar entry for entry, so a change to
        // one wheel group usually has to be repeated in all three constructors.
        mUnits.Add(new UnitData("K1_AmortyzatorPL", "Y", "K1_Lacznik", "K1_SprezynaP"));
        mUnits.Add(new UnitData("K1_KlocekA", "-Z", "K1_Szczeki"));
        mUnits.Add(new UnitData("K1_KlocekB", "-Z", "K1_Szczeki"));
        mUnits.Add(new UnitData("K1_Kolo", "X"));
        mUnits.Add(new UnitData("K1_Lacznik", "X", "K1_Kolo"));
        mUnits.Add(new UnitData("K1_SprezynaP", "Y"));
        mUnits.Add(new UnitData("K1_Szczeki", "-Z", "K1_Kolo"));
        mUnits.Add(new UnitData("K1_Tarcza", "X", "K1_KlocekA", "K1_KlocekB"));

        mUnits.Add(new UnitData("K2_AmortyzatorPP", "Y", "K2_Lacznik", "K2_SprezynaP"));
        mUnits.Add(new UnitData("K2_KlocekA", "-Z", "K2_Szczeki"));
        mUnits.Add(new UnitData("K2_KlocekB", "-Z", "K2_Szczeki"));
        mUnits.Add(new UnitData("K2_Kolo", "X"));
        mUnits.Add(new UnitData("K2_Lacznik", "X", "K2_Kolo"));
        mUnits.Add(new UnitData("K2_SprezynaP", "Y"));
        mUnits.Add(new UnitData("K2_Szczeki", "-Z", "K2_Kolo"));
        mUnits.Add(new UnitData("K2_Tarcza", "X", "K2_KlocekA", "K2_KlocekB"));

        mUnits.Add(new UnitData("K3_AmortyzatorT", "Y"));
        mUnits.Add(new UnitData("K3_KlocekA", "-Z", "K3_Szczeki"));
        mUnits.Add(new UnitData("K3_KlocekB", "-Z", "K3_Szczeki"));
        mUnits.Add(new UnitData("K3_Kolo", "X"));
        mUnits.Add(new UnitData("K3_Szczeki", "-Z", "K3_Kolo"));
        mUnits.Add(new UnitData("K3_Tarcza", "X", "K3_KlocekA", "K3_KlocekB"));

        mUnits.Add(new UnitData("K4_AmortyzatorT", "Y"));
        mUnits.Add(new UnitData("K4_KlocekA", "-Z", "K4_Szczeki"));
        mUnits.Add(new UnitData("K4_KlocekB", "-Z", "K4_Szczeki"));
        mUnits.Add(new UnitData("K4_Kolo", "X"));
        mUnits.Add(new UnitData("K4_Szczeki", "-Z", "K4_Kolo"));
        mUnits.Add(new UnitData("K4_Tarcza", "X", "K4_KlocekA", "K4_KlocekB"));
    }
}
