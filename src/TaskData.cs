using System;
using System.Collections.Generic;
using UnityEngine;

//==========================================================================================
public class TaskData
{
	/// <summary>
	/// One task template. The static part below holds every template and hands out tasks. GetCyclic
	/// returns the template object itself and raises its mLevel, so that level is shared by every
	/// later draw.
	/// </summary>
	public ETask mType;                     //typ zlecenia (stałe, kariery, mistrzowskie)
	public ETaskCyclic mTypeCyclic = ETaskCyclic.None;      //typ zlecenia zbiorowego
	public ETaskCareer mTypeCareer = ETaskCareer.None;      //typ zlecenia kariery
	public ETaskMaster mTypeMaster = ETaskMaster.None;      //typ zlecenia mistrzowskiego
	public ETranslate mTranslate = ETranslate.None;         //klucz tlumaczenia zlecenia
	/// <summary>
	/// Templates with the same genre exclude each other. ExistGenre blocks a new cyclic or master
	/// task while an active task has that genre.
	/// </summary>
	public char mGenre = '0';               //genra zlecenia, banda zlecen o tym samym typie, jednoczesnie moga istniec zlecenia z roznych banda
	public Career mDataCareer = null;       //dane obiektu kariery jesli typ zlecenia jest typu kariery (klonowanie danych kariery do zadania)
	public string mCode = string.Empty;     //unikalny kod zlecenia
	public int mLevel = 0;                  //poziom zlecenia
	/// <summary>
	/// Example for C1 (base 4, steep 2) at level 3: 4 + 3 * 2 = 10. For C11 (5000, 10000) at level
	/// 2: 25000.
	/// </summary>
	public int mCountBase = 0;              //bazowa liczba do wykonania zlecenia, wyliczana jako: mCountBase + (mLevel * mCountSteep)
	public int mCountSteep = 0;             //wzrost liczby do wykonania na nastepny poziom skali zlecen
	public int mCoins = 0;                  //ile punktow za wykonanie tego typu zlecenia

	//----------------------------------------------------------------------------
	/// <summary>
	/// Initialize cyclic object
	/// </summary>
	public TaskData(ETask type, ETaskCyclic task, ETranslate translate, string code, char genre, int countBase, int countSteep, int coins)
	{
		SetData(type, translate, code, genre, countBase, countSteep, coins);
		// Only one of mTypeCyclic, mTypeMaster and mTypeCareer is set per object; the other two
		// stay None.
		mTypeCyclic = task;
	}

	//----------------------------------------------------------------------------
	/// <summary>
	/// Initialize master object
	/// </summary>
	public TaskData(ETask type, ETaskMaster task, ETranslate translate, string code, char genre, int countBase, int countSteep, int coins)
	{
		SetData(type, translate, code, genre, countBase, countSteep, coins);
		mTypeMaster = task;
	}

	//----------------------------------------------------------------------------
	/// <summary>
	/// Initialize career object
	/// </summary>
	public TaskData(ETask type, ETaskCareer task, ECareer career, ETranslate translate, string code, char genre, int countBase, int countSteep, int coins)
	{
		SetData(type, translate, code, genre, countBase, countSteep, coins);
		mTypeCareer = task;
		mDataCareer = Career.Get(career); //klonowanie danych kariery do zadania
		// Career tasks take their level from the career entry. GetCarier compares it with
		// Player.mWorkshopLevel to decide when the task may be issued.
		mLevel = mDataCareer.mLevel; //przypisywanie poziomu kariery, dzieki temu mozna znalezc kariure w skali
	}

	//----------------------------------------------------------------------------
	private void SetData(ETask type, ETranslate translate, string code, char genre, int countBase, int countSteep, int coins)
	{
		mType = type;
		mTranslate = translate;
		mCode = code;
		mGenre = genre;
		mCountBase = countBase;
		mCountSteep = countSteep;
		mCoins = coins;
	}

//==========================================================================================
	public static int mLevelCareer = 0;                     //zlecenia kariery generowane sa po kolei; ten parametr trzyma index aktualnego nastepnego zlecenia o poziomie standardowym
	/// <summary>
	/// 0 before any master task, set to 1 when MP is issued and to 2 when MW is issued.
	/// </summary>
	public static int mLevelMaster = 0;                     //sumator najwyzszego wykonanego zlecenia mistrzowskiego
	public static List<TaskData> mCyclic = new List<TaskData>();     //lista dostepnych ask stalych
	public static List<TaskData> mMaster = new List<TaskData>();     //lista dostepnych ask mistrzowskich
	public static List<TaskData> mCareer = new List<TaskData>();     //lista dostepnych ask kariery  
	private static List<TaskData> mList = new List<TaskData>(); //lista pomocnicza

	//----------------------------------------------------------------------------
	/// <summary>
	/// Fill with all tasks
	/// </summary>
	public static void Init()
	{
		//create cyclic tasks
		mCyclic.Add(new TaskData(ETask.Cyclic, ETaskCyclic.Services					, ETranslate.TaskCyclic1, "C1", 'A', 4, 2, 5));
		// C1 and C2 share genre 'A', so at most one of them comes from GetCyclic at a time. The
		// same holds for other shared letters.
		mCyclic.Add(new TaskData(ETask.Cyclic, ETaskCyclic.ServicesInTime			, ETranslate.TaskCyclic2, "C2", 'A', 4, 2, 10));
		mCyclic.Add(new TaskData(ETask.Cyclic, ETaskCyclic.ReplaceUnits				, ETranslate.TaskCyclic3, "C3", 'B', 20, 5, 5));
		mCyclic.Add(new TaskData(ETask.Cyclic, ETaskCyclic.RepaireUnits				, ETranslate.TaskCyclic4, "C4", 'C', 10, 2, 5));
		mCyclic.Add(new TaskData(ETask.Cyclic, ETaskCyclic.ReplaceEngineUnits		, ETranslate.TaskCyclic5, "C5", 'B', 10, 2, 5));
		mCyclic.Add(new TaskData(ETask.Cyclic, ETaskCyclic.ReplaceChassisUnits		, ETranslate.TaskCyclic6, "C6", 'B', 10, 2, 5));
		mCyclic.Add(new TaskData(ETask.Cyclic, ETaskCyclic.ReplaceWheelUnits		, ETranslate.TaskCyclic7, "C7", 'B', 10, 2, 5));
		mCyclic.Add(new TaskData(ETask.Cyclic, ETaskCyclic.RepaireEngineUnits		, ETranslate.TaskCyclic8, "C8", 'C', 4, 2, 10));
		mCyclic.Add(new TaskData(ETask.Cyclic, ETaskCyclic.RepaireChassisUnits		, ETranslate.TaskCyclic9, "C9", 'C', 4, 2, 10));
		mCyclic.Add(new TaskData(ETask.Cyclic, ETaskCyclic.RepaireWheelUnits		, ETranslate.TaskCyclic10, "C10", 'C', 4, 2, 10));
		mCyclic.Add(new TaskData(ETask.Cyclic, ETaskCyclic.Cash								, ETranslate.TaskCyclic11, "C11", 'D', 5000, 10000, 5));
		mCyclic.Add(new TaskData(ETask.Cyclic, ETaskCyclic.BuyParts					, ETranslate.TaskCyclic12, "C12", 'E', 20, 10, 5));
		mCyclic.Add(new TaskData(ETask.Cyclic, ETaskCyclic.Diagnostics				, ETranslate.TaskCyclic13, "C13", 'F', 50, 25, 5));
		// Genre 'P' here and 'W' on C15 are also used by the master tasks MP and MW, so these
		// block each other through ExistGenre.
		mCyclic.Add(new TaskData(ETask.Cyclic, ETaskCyclic.PlayerPoints				, ETranslate.TaskCyclic14, "C14", 'P', 50, 50, 5));
		mCyclic.Add(new TaskData(ETask.Cyclic, ETaskCyclic.WorkshopPoints			, ETranslate.TaskCyclic15, "C15", 'W', 5, 5, 5));
		mCyclic.Add(new TaskData(ETask.Cyclic, ETaskCyclic.Vulcanization            , ETranslate.TaskCyclic16, "C16", 'G', 10, 5, 5));

		//create master tasks
		mMaster.Add(new TaskData(ETask.Master, ETaskMaster.Player					, ETranslate.TaskMasterPlayer, "MP", 'P', 1, 0, 15));
		mMaster.Add(new TaskData(ETask.Master, ETaskMaster.Workshop					, ETranslate.TaskMasterWorkshop, "MW", 'W', 1, 0, 15));

		//create career tasks
		mCareer.Add(new TaskData(ETask.Career, ETaskCareer.Licence2					, ECareer .Licence2, ETranslate.TaskCareerLicence2, "D1", 'J', 1, 0, 20));
		mCareer.Add(new TaskData(ETask.Career, ETaskCareer.Toolbox2					, ECareer.Toolbox2, ETranslate.TaskCareerToolbox2, "D2", 'J', 1, 0, 20));
		mCareer.Add(new TaskData(ETask.Career, ETaskCareer.Vulcanization2			, ECareer.Vulcanization2, ETranslate.TaskCareerVulcanization2, "D3", 'J', 1, 0, 20));
		mCareer.Add(new TaskData(ETask.Career, ETaskCareer.Licence3					, ECareer.Licence3, ETranslate.TaskCareerLicence3, "D4", 'J', 1, 0, 20));
		mCareer.Add(new TaskData(ETask.Career, ETaskCareer.Building2				, ECareer.Building2, ETranslate.TaskCareerBuilding2, "D5", 'J', 1, 0, 20));
		mCareer.Add(new TaskData(ETask.Career, ETaskCareer.Toolbox3					, ECareer.Toolbox3, ETranslate.TaskCareerToolbox3, "D6", 'J', 1, 0, 20));
		mCareer.Add(new TaskData(ETask.Career, ETaskCareer.Vulcanization3			, ECareer.Vulcanization3, ETranslate.TaskCareerVulcanization3, "D7", 'J', 1, 0, 20));
		mCareer.Add(new TaskData(ETask.Career, ETaskCareer.Licence4					, ECareer.Licence4, ETranslate.TaskCareerLicence4, "D8", 'J', 1, 0, 20));
		mCareer.Add(new TaskData(ETask.Career, ETaskCareer.Building3				, ECareer.Building3, ETranslate.TaskCareerBuilding3, "D9", 'J', 1, 0, 20));
	}

	//----------------------------------------------------------------------------
	public static void Save()
	{
		//przygotownie bufora danych do zapisu
		Data.Prepare();

		//najwyzsze poziomy skali zlecen
		Data.AddGroup("Cyclic");
		foreach (TaskData data in mCyclic)
		{
			// Only cyclic levels are stored per task code. Master and career progress is stored
			// only as the two counters below.
			Data.AddData(data.mCode, data.mLevel);
		}

		//najwyzsze poziomy skali zlecen
		Data.AddGroup("Levels");
		Data.AddData("Career", mLevelCareer);
		Data.AddData("Master", mLevelMaster);

		//zapis do pliku
		Data.Save("TaskData.dat");
	}

	//----------------------------------------------------------------------------
	public static void Load()
	{
		// Codes not found by Get are skipped, and unknown groups and names are ignored. Values
		// absent from the file keep their in-memory value. Init must run before Load, or every
		// cyclic level is dropped.
		Data.Load("TaskData.dat");

		//odczytanie danych z pliku
		foreach (DataGroup group in Data.mGroups)
		{
			switch (group.mName)
			{
			case "Cyclic":
				foreach (DataItem item in group.mItems)
				{
					TaskData data = Get(item.GetName());
					if (data != null)
					{
						data.mLevel = item.GetInt(0);
					}
				}
				break;

			case "Levels":
				foreach (DataItem item in group.mItems)
				{
					switch (item.GetName())
					{
					case "Career": mLevelCareer = item.GetInt(0); break;
					case "Master": mLevelMaster = item.GetInt(0); break;
					}
				}
				break;
			}
		}
	}

//==========================================================================================
	public static TaskData Get(string code)
	{
		// Search order is cyclic, master, career and the first match wins, so codes must be unique
		// across all three lists. Returns null when nothing matches.
		foreach (TaskData task in mCyclic) { if (task.mCode == code) { return task; } }
		foreach (TaskData task in mMaster) { if (task.mCode == code) { return task; } }
		foreach (TaskData task in mCareer) { if (task.mCode == code) { return task; } }
		return null;
	}

	//----------------------------------------------------------------------------
	public static TaskData GetCyclic()
	{
		//wyfiltruj z listu zlecen juz istniejace w rozgrywce
		mList.Clear();
		// Keeps only templates whose genre has no active task.
		foreach (TaskData task in mCyclic)
		{
			if (!ExistGenre(task.mGenre))
			{
				mList.Add(task);
			}
		}

		//jesli lista jest pusta to dodaj przynajmniej jedno dowolne na sztywno, nie moga
		//istniec nadal co najwyzej 2 aktywne zlecenia
		if (mList.Count == 0)
		{
			// When every genre is taken, C1 is returned anyway, even though genre 'A' is already
			// active.
			mList.Add(mCyclic[0]);
		}
		
		//sprawdz najnizszy z najwyzszych poziomow zlecen, nowe zlecenia beda generowane
		//na podstawie tego poziomu, powstaje wyrownywanie zlecen gdzie preferowane sa te
		//ktore sa na najnizszym poziomie
		int level = mList[0].mLevel;
		// Only templates at the lowest level among the candidates are kept, which keeps cyclic
		// tasks levelled. Example: levels 2, 1, 1 leave the two at level 1.
		foreach (TaskData task in mList)
		{
			if (task.mLevel < level)
			{
				level = task.mLevel;
			}
		}

		//usun z listu wszystkie zlecenia powyzej najnizszego poziomu
		for (int i = mList.Count - 1; i >= 0; --i)
		{
			if (mList[i].mLevel > level)
			{
				mList.RemoveAt(i);
			}
		}

		//wylosuj jakies zlecenie z listy
		int number = UnityEngine.Random.Range(0, mList.Count);

		//zwieksz poziom wylosowanego zlecenia i zwroc je aby wrzucic na liste w grze
		mList[number].mLevel++;
		// Integer Random.Range excludes its max, and the list is never empty here, so number is a
		// valid index. The level is raised before returning, so the returned task already carries
		// its new level and Save stores it.
		return mList[number];
	}

	//----------------------------------------------------------------------------
	/// <summary>
	/// Return nest out of order task from list based on mLevelCareer control, and
	/// if differnece betwean level and Player.mLevelWorkshop is low enough to do.
	/// </summary>
	public static TaskData GetCarier()
	{
		// 9 equals the number of career templates created in Init. The index advances only when a
		// task is returned, so a task too high for the workshop is retried on later calls.
		if (mLevelCareer < 9 && Player.mWorkshopLevel >= mCareer[mLevelCareer].mLevel)
		{
			return mCareer[mLevelCareer++];
		}
		return null;
	}

	//----------------------------------------------------------------------------
	/// <summary>
	/// Generate master tasks in order (all player's, than workshop's)
	/// </summary>
	/// <returns></returns>
	public static TaskData GetMaster()
	{
		// While mLevelMaster is not 1, MP is offered whenever no genre 'P' task is active. Once it
		// is 1, MW is offered when no genre 'W' task is active. Null means nothing is issued now.
		if (mLevelMaster != 1)
		{
			if (!ExistGenre('P'))
			{
				mLevelMaster = 1;
				return Get("MP");
			}
		}
		else if (!ExistGenre('W'))
		{
			mLevelMaster = 2;
			return Get("MW");
		}
		
		return null;
	}

	//----------------------------------------------------------------------------
	private static bool ExistGenre(char genre)
	{
		// Checks every task in Task.mAvailable whatever its kind, so a genre shared between kinds
		// blocks across kinds.
		foreach (Task task in Task.mAvailable)
		{
			if (task.mData.mGenre == genre) { return true; }
		}
		return false;
	}
}
