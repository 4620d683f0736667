/*
 * Holds the data for one repairable unit and the static table that defines every unit. Init fills
 * that table, where each row is a name, a code and a service string. Each instance is built with a
 * name, a detach direction and the names of the units it detaches. Prepare resolves the Part,
 * copies the code and service from the table, then builds mDetachedAll by asking CarData for each
 * detached unit and merging in that unit's own list. Init must run before Prepare, or the lookup
 * only logs.
 */
using System.Collections.Generic;
using UnityEngine;

public class UnitData
{
	/// <summary>
	/// params lets callers pass zero or more detached unit names; the array is stored as given and
	/// resolved later in SetDetached.
	/// </summary>
	public UnitData(string name, string detachDir, params string[] detached)
	{
		mName = name;
		mDetachDir = detachDir;
		mDetached = detached;
	}

	// Set data from car data
	public void Prepare(CarData car)
	{
		mPart = Part.Get(mName);

		// SetData and SetDetached are independent; SetDetached may recurse into other units, but
		// only their detach lists are built there, so their code, service and mPart come from
		// their own Prepare.
		SetData();
		SetDetached(car);
	}

	// Set detachable units
	void SetDetached(CarData car)
	{
		// A non-null list means it was already built, so repeat calls and recursive visits reuse
		// it; since the list is assigned before the loop, a cycle such as A detaching B and B
		// detaching A ends when B reaches A and stops here.
		if(mDetachedAll != null)
			return;

		mDetachedAll = new List<UnitData>();

		foreach(string s in mDetached)
		{
			UnitData u = car.GetUnit(s);

			mDetachedAll.Add(u);

			// The recursion finishes u's own list before it is merged below, so nested units at
			// any depth end up in this list.
			u.SetDetached(car);

			// Example: A detaches B, and B detaches C and D; A's list becomes B, C, D, with each
			// direct unit followed by its nested units that are not yet present.
			foreach(UnitData d in u.mDetachedAll)
			{
				// Exclude duplicated item
				if(mDetachedAll.IndexOf(d) == -1)
					mDetachedAll.Add(d);
			}
		}
	}

	// Set name -> (code, service)
	void SetData()
	{
		// Linear scan where the first row with a matching name wins, so later rows with the same
		// name are never used.
		foreach(string[] units in mUnits)
		{
			if(units[0] == mName)
			{
				// Row layout is index 0 name, 1 code, 2 service; every row in Init has exactly
				// three entries.
				mCode = units[1];
				mService = units[2];
				return;
			}
		}

		// When no row matches, mCode and mService keep their previous values (null on a fresh
		// instance) and only a log line is written.
		Debug.Log("Can't find unit data definition: " + mName);
	}

	// Name -> (code, service)
	static public List<string[]> mUnits = new List<string[]>();

	// General
	public string mName;
	/// <summary>
	/// Taken from index 1 of the matching table row by SetData.
	/// </summary>
	public string mCode;
	/// <summary>
	/// Taken from index 2 of the matching row; several rows hold an empty string here.
	/// </summary>
	public string mService;

	// Object
	public Part mPart;

	// Detach
	public string mDetachDir;
	/// <summary>
	/// Names exactly as passed to the constructor, resolved to units only in SetDetached.
	/// </summary>
	public string[] mDetached;
	/// <summary>
	/// Null until the first SetDetached call; afterwards holds the resolved direct and nested
	/// detached units.
	/// </summary>
	public List<UnitData> mDetachedAll;

	// Define units
	static public void Init()
	{
		// Init appends without clearing the list, so a second call duplicates every row, although
		// SetData still finds the first copy.
		mUnits.Add(new string[] { "P_DrazekKier_L", "C1", "JKN" });
		mUnits.Add(new string[] { "P_DrazekKier_P", "C2", "JKN" });
		mUnits.Add(new string[] { "P_KoncDrazka_L", "C3", "JKN" });
		mUnits.Add(new string[] { "P_KoncDrazka_P", "C4", "JKN" });
		mUnits.Add(new string[] { "P_Katalizator", "C5", "DEO" });
		mUnits.Add(new string[] { "P_PrzegubL", "C6", "N" });
		mUnits.Add(new string[] { "P_PrzegubP", "C7", "N" });
		mUnits.Add(new string[] { "P_Przekladnia", "C8", "N" });
		mUnits.Add(new string[] { "P_Sprezyna_L", "C9", "L" });
		mUnits.Add(new string[] { "P_Sprezyna_P", "C10", "L" });
		mUnits.Add(new string[] { "P_WahaczPL", "C11", "O" });
		mUnits.Add(new string[] { "P_WahaczPP", "C12", "O" });
		mUnits.Add(new string[] { "P_WahaczTL", "C13", "P" });
		mUnits.Add(new string[] { "P_WahaczTP", "C14", "P" });
		mUnits.Add(new string[] { "P_WahaczTuleja_L", "C15", "O" });
		mUnits.Add(new string[] { "P_WahaczTuleja_P", "C16", "O" });
		mUnits.Add(new string[] { "P_WydKolektor", "C17", "R" });
		mUnits.Add(new string[] { "P_WydRura1", "C18", "PR" });
		mUnits.Add(new string[] { "P_WydRura2", "C19", "PR" });
		mUnits.Add(new string[] { "P_WydRura3", "C20", "OR" });
		mUnits.Add(new string[] { "P_WydTlumik1", "C21", "EP" });
		mUnits.Add(new string[] { "P_WydTlumik2", "C22", "EP" });
		mUnits.Add(new string[] { "P_WydTurbo", "C23", "OR" });
		mUnits.Add(new string[] { "P_Dyfer", "C24", "" });
		mUnits.Add(new string[] { "P_PrzekladniaV6", "C25", "N" });
		mUnits.Add(new string[] { "P_WahaczTLRWD", "C26", "P" });
		mUnits.Add(new string[] { "P_WahaczTPRWD", "C27", "P" });
		mUnits.Add(new string[] { "P_WalNapedowy", "C28", "" });
		mUnits.Add(new string[] { "P_WydKolektorV6", "C29", "R" });
		mUnits.Add(new string[] { "P_WydRura2V6", "C30", "PR" });
		mUnits.Add(new string[] { "P_WydRura3V6", "C31", "OR" });
		mUnits.Add(new string[] { "P_WydTlumik1PV6", "C32", "EP" });
		mUnits.Add(new string[] { "P_WydTlumik1LV6", "C33", "EP" });
		mUnits.Add(new string[] { "P_WydTlumik2V6", "C34", "EP" });
		mUnits.Add(new string[] { "S_Akumulator", "E1", "AB" });
		mUnits.Add(new string[] { "S_Alternator", "E2", "BD" });
		mUnits.Add(new string[] { "S_FiltrOleju", "E3", "" });
		mUnits.Add(new string[] { "S_FiltrOlejuPokrywa", "E4", "" });
		mUnits.Add(new string[] { "S_FiltrPow", "E5", "E" });
		mUnits.Add(new string[] { "S_FiltrPowObud", "E6", "E" });
		mUnits.Add(new string[] { "S_FiltrPowPrzeplyw", "E7", "E" });
		mUnits.Add(new string[] { "S_FiltrPowPrzewod", "E8", "E" });
		mUnits.Add(new string[] { "S_KorekOlej", "E9", "" });
		mUnits.Add(new string[] { "S_Pokrywa", "E10", "" });
		mUnits.Add(new string[] { "S_Rozrusznik", "E11", "B" });
		mUnits.Add(new string[] { "S_RozrzNapinacz", "E12", "" });
		mUnits.Add(new string[] { "S_RozrzPasek", "E13", "" });
		mUnits.Add(new string[] { "S_RozrzPasekD", "E14", "" });
		mUnits.Add(new string[] { "S_RozrzPompa", "E15", "D" });
		mUnits.Add(new string[] { "S_RozrzRolka", "E16", "D" });
		mUnits.Add(new string[] { "S_RozrzRolka2", "E17", "D" });
		mUnits.Add(new string[] { "S_Skrzynia", "E18", "T" });
		mUnits.Add(new string[] { "S_Swieca_1", "E19", "AC" });
		mUnits.Add(new string[] { "S_Swieca_2", "E20", "AC" });
		mUnits.Add(new string[] { "S_Swieca_3", "E21", "AC" });
		mUnits.Add(new string[] { "S_Swieca_4", "E22", "AC" });
		mUnits.Add(new string[] { "S_ZapModul", "E23", "AB" });
		mUnits.Add(new string[] { "S_ZapPrzewody", "E24", "ABC" });
		mUnits.Add(new string[] { "S_FiltrPowPrzewodTurbo", "E25", "E" });
		mUnits.Add(new string[] { "S_KolektorTurbo", "E26", "R" });
		mUnits.Add(new string[] { "S_TurboChlodzenie", "E27", "E" });
		mUnits.Add(new string[] { "S_TurboRura1", "E28", "E" });
		mUnits.Add(new string[] { "S_TurboRura2", "E29", "E" });
		mUnits.Add(new string[] { "S_Turbosprezarka", "E30", "E" });
		mUnits.Add(new string[] { "S_FiltrPowPrzewodV6", "E31", "E" });
		mUnits.Add(new string[] { "S_PokrywaV6", "E32", "" });
		mUnits.Add(new string[] { "S_RozrusznikV6", "E33", "B" });
		mUnits.Add(new string[] { "S_RozrzPasekV6", "E34", "" });
		mUnits.Add(new string[] { "S_RozrzPasekDV6", "E35", "" });
		mUnits.Add(new string[] { "S_SkrzyniaRWD", "E36", "T" });
		mUnits.Add(new string[] { "S_Swieca_5", "E37", "AC" });
		mUnits.Add(new string[] { "S_Swieca_6", "E38", "AC" });
		mUnits.Add(new string[] { "S_ZapModul_1", "E39", "AB" });
		mUnits.Add(new string[] { "S_ZapModul_2", "E40", "AB" });
		mUnits.Add(new string[] { "S_ZapPrzewodyLV6", "E41", "ABC" });
		mUnits.Add(new string[] { "S_ZapPrzewodyPV6", "E42", "ABC" });
		mUnits.Add(new string[] { "S_SkrzyniaV6P", "E43", "T" });
		mUnits.Add(new string[] { "K1_AmortyzatorPL", "WA1", "LM" });
		mUnits.Add(new string[] { "K1_KlocekA", "WA2", "GL" });
		mUnits.Add(new string[] { "K1_KlocekB", "WA3", "GL" });
		mUnits.Add(new string[] { "K1_Kolo", "WA4", "GS" });
		mUnits.Add(new string[] { "K1_Lacznik", "WA5", "J" });
		mUnits.Add(new string[] { "K1_SprezynaP", "WA6", "L" });
		mUnits.Add(new string[] { "K1_Szczeki", "WA7", "G" });
		mUnits.Add(new string[] { "K1_Tarcza", "WA8", "GLM" });
		mUnits.Add(new string[] { "K1_KoloS", "WA9", "GS" });
		mUnits.Add(new string[] { "K1_AmortyzatorPLS", "WA10", "LM" });
		mUnits.Add(new string[] { "K2_AmortyzatorPP", "WB1", "LM" });
		mUnits.Add(new string[] { "K2_KlocekA", "WB2", "FL" });
		mUnits.Add(new string[] { "K2_KlocekB", "WB3", "FL" });
		mUnits.Add(new string[] { "K2_Kolo", "WB4", "FS" });
		mUnits.Add(new string[] { "K2_Lacznik", "WB5", "K" });
		mUnits.Add(new string[] { "K2_SprezynaP", "WB6", "L" });
		mUnits.Add(new string[] { "K2_Szczeki", "WB7", "F" });
		mUnits.Add(new string[] { "K2_Tarcza", "WB8", "FLM" });
		mUnits.Add(new string[] { "K2_KoloS", "WB9", "FS" });
		mUnits.Add(new string[] { "K2_AmortyzatorPPS", "WB10", "LM" });
		mUnits.Add(new string[] { "K3_AmortyzatorT", "WC1", "L" });
		mUnits.Add(new string[] { "K3_KlocekA", "WC2", "IL" });
		mUnits.Add(new string[] { "K3_KlocekB", "WC3", "IL" });
		mUnits.Add(new string[] { "K3_Kolo", "WC4", "IS" });
		mUnits.Add(new string[] { "K3_Szczeki", "WC5", "I" });
		mUnits.Add(new string[] { "K3_Tarcza", "WC6", "IL" });
		mUnits.Add(new string[] { "K3_KoloS", "WC7", "IS" });
		mUnits.Add(new string[] { "K4_AmortyzatorT", "WD1", "L" });
		mUnits.Add(new string[] { "K4_KlocekA", "WD2", "HL" });
		mUnits.Add(new string[] { "K4_KlocekB", "WD3", "HL" });
		mUnits.Add(new string[] { "K4_Kolo", "WD4", "HS" });
		mUnits.Add(new string[] { "K4_Szczeki", "WD5", "H" });
		mUnits.Add(new string[] { "K4_Tarcza", "WD6", "HL" });
		mUnits.Add(new string[] { "K4_KoloS", "WD7", "HS" });
	}
}
