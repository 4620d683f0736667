using System.Collections.Generic;
using UnityEngine;

//==========================================================================================
public class Task
{
	public TaskData mData = null;   //dane zlecenia
	public int mCount = 0;          //oczekiwana liczba do wykonania dla tego zlecenia (poziom * steep)
	public int mDone = 0;           //wykonana liczba (suma wszystkich wykonanych w kolejnych kalkulacjach)
	public int mPercent = 0;        //wykonany procent skalowany do GuiWindow
	public int mCoins = 0;          //ile monet otrzyma gracz za wykonanie zlecenia
	public bool mNew = true;        //czy nowe zadanie
	public bool mShowing = false;   //czy zlecenie zostalo ukonczone i pokazane

	public GuiTask mGui = null;     //interfejs wyswietlajacy to zlecenie 

	//----------------------------------------------------------------------------
	public Task(TaskData data)
	{
		mData = data;
		switch (data.mType)
		{
		case ETask.Cyclic:
			// Example: base 5, level 2, steep 3 gives a target of 11.
			mCount = mData.mCountBase + (mData.mLevel * mData.mCountSteep);
			break;
		case ETask.Master:
			// The target is one above the current level, so the task completes on the next
			// level-up (SetPlayer/SetWorkshop assign the level to mDone).
			mCount = (data.mTypeMaster == ETaskMaster.Player ? Player.mLevel : Player.mWorkshopLevel) + 1;
			break;
		case ETask.Career:
			// A single SetCareer call, or an already bought career, completes it.
			mCount = 1;
			break;
		}
		mCoins = mData.mCoins;
	}

//==========================================================================================
	public static int mTimeNew = 0;                 //odliczanie do pojawienie sie nowego zlecenia
	public static List<Task> mAvailable = new List<Task>();  //aktualnie dostepne zlecenia

	/// <summary>
	/// Divides by mCount, so mCount must never be 0. mPercent is not clamped and exceeds 100 when
	/// mDone overshoots. mGui is dereferenced unconditionally.
	/// </summary>
	public void Calculate()
	{
		//procent wykonania zlecenia skalowany do wyswietlania
		mPercent = mDone * 100 / mCount;

		//jesli osiagnieto liczbe wykonan, wyswietl komunikat wygranej
		if (mDone >= mCount && !mShowing)
		{
			// Set before the popup so it is raised only once per Task object. mShowing is not
			// saved, so a finished task loaded from file raises the popup again.
			mShowing = true;
			Gui.ShowPopupInfo(EGuiInfoState.Task, this);
			Gui.Save();
		}

		mGui.UpdateData();
	}

	//----------------------------------------------------------------------------
	public string GetStatistics()
	{
		// Master tasks show no counter.
		return (mData.mType != ETask.Master) ? mDone + "/" + mCount : string.Empty;
	}

	//----------------------------------------------------------------------------
	public void Done()
	{
		// Removes itself from mAvailable, so it must not be called from inside a foreach over
		// mAvailable.
		Player.SetCoins(mCoins);
		Player.SetTask();
		mGui.mActive = false;
		mAvailable.Remove(this);
	}

	//==========================================================================================
	/// <summary>
	/// Call from Gui.Load if not loaded from .dat
	/// </summary>
	public static void Init()
	{
		// A nonzero value means the timer was restored by Load and is kept.
		if (mTimeNew == 0)
		{
			SetNextTimeNew();
		}
	}

	/// <summary>
	/// Time measuremnt
	/// </summary>
	public static void UpdateTime()
	{
		// Counts down once per call, in whatever units the caller ticks. Add always restarts the
		// timer.
		--mTimeNew;
		if (mTimeNew <= 0)
		{
			Add();
		}
	}

	//----------------------------------------------------------------------------
	/// <summary>
	/// Generating a new random task (at most 2 cyclic tasks at once)
	/// </summary>
	public static void Add()
	{
		Task task = null;

		// Limits are two cyclic, one master and one career task. At most one task is created per
		// call, with cyclic tried first.
		if (GetCount(ETask.Cyclic) < 2)
		{
			task = Add(TaskData.GetCyclic());
		}

		//try master task
		if (task == null && GetCount(ETask.Master) == 0)
		{
			task = Add(TaskData.GetMaster());
		}

		//try career task
		if (task == null && GetCount(ETask.Career) == 0)
		{
			task = Add(TaskData.GetCarier());
		}

		if (task != null)
		{
			Gui.SetNewTask(true);
		}

		// Reset even when nothing was added, so a full board retries after the next countdown.
		SetNextTimeNew();
	}

	//----------------------------------------------------------------------------
	/// <summary>
	/// Take TaskData and initialize new Task
	/// </summary>
	/// <param name="data"></param>
	/// <returns></returns>
	public static Task Add(TaskData data)
	{
		// A null TaskData yields null, which lets Add() fall through to the next task type.
		return (data != null) ? Add(new Task(data)) : null;
	}

	//----------------------------------------------------------------------------
	/// <summary>
	/// Add to list of possible Tasks
	/// </summary>
	/// <param name="task"></param>
	/// <returns></returns>
	public static Task Add(Task task)
	{
		mAvailable.Add(task);
		Gui.mTasks.Add(task);
		
		// Runs before CheckTaskCareer, and the career check can complete the task immediately.
		task.Calculate();  
		
		CheckTaskCareer(task);

		return task;
	}

	//----------------------------------------------------------------------------
	/// <summary>
	/// Check how many Task of type is already in game
	/// </summary>
	/// <param name="type"></param>
	/// <returns></returns>
	static int GetCount(ETask type)
	{
		int count = 0;
		foreach (Task task in mAvailable)
		{
			if (task.mData.mType == type)
			{
				++count;
			}
		}
		return count;
	}

	//----------------------------------------------------------------------------
	/// <summary>
	/// Setup time countdown
	/// </summary>
	static void SetNextTimeNew()
	{
		// The int overload excludes 361, so the range is 180..360.
		mTimeNew = Random.Range(180, 361);
	}

//==========================================================================================
	public static void Save()
	{
		//przygotownie bufora danych do zapisu
		Data.Prepare();

		//zapis zlecen
		Data.AddGroup("Tasks");
		foreach (Task task in mAvailable)
		{
			// Only code, progress and the new flag are stored. mCount and mCoins are rebuilt by
			// the constructor on load, from current levels for master tasks.
			Data.AddData(task.mData.mCode, task.mDone);
			Data.AddValue(task.mNew);
		}

		//dane ogolne
		Data.AddGroup("Data");

		//czasomierz odliczajacy do nowego zlecenia
		Data.AddData("Time", mTimeNew);

		//sprawdz czy w oknie zlecen jest zaznaczony nowy element
		if (Gui.mButtonTasks != null)
		{
			GuiItem item = Gui.mButtonTasks.GetItem(1);
			if (item != null)
			{
				// A tint other than white on item 1 means the new-task marker is lit.
				Data.AddData("New", (item.GetColor() == Color.white) ? false : true);
			}
		}

		//zapis do pliku
		Data.Save("Tasks.dat");
	}

	//----------------------------------------------------------------------------
	public static void Load()
	{
		// Does not clear mAvailable, so it expects an empty list. Unknown task codes are skipped.
		Data.Load("Tasks.dat");

		//odczytanie danych z pliku
		foreach (DataGroup group in Data.mGroups)
		{
			switch (group.mName)
			{
			case "Tasks":
				foreach (DataItem item in group.mItems)
				{
					TaskData data = TaskData.Get(item.GetName());
					if (data != null)
					{
						// The initializer sets mDone before Add runs Calculate, so restored
						// progress is counted at once.
						Add(new Task(data) { mDone = item.GetInt(0), mNew = item.GetBool(1) });
					}
				}
				break;

			case "Data":
				foreach (DataItem item in group.mItems)
				{
					switch (item.GetName())
					{
					case "Time":
						mTimeNew = item.GetInt(0);
						break;

					case "New":
						Gui.SetNewTask(item.GetBool(0));
						break;
					}
				}
				break;
			}
		}
	}

//==========================================================================================
	/// <summary>
	/// Called after Service is done
	/// </summary>
	/// <param name="service"></param>
	public static void SetService(Service service)
	{
		foreach (Task task in mAvailable)
		{
			switch (task.mData.mTypeCyclic)
			{
			case ETaskCyclic.Services: ++task.mDone; task.Calculate(); break;
			// Counts only services finished with time left (mTime > 0).
			case ETaskCyclic.ServicesInTime: if (service.mTime > 0) { ++task.mDone; task.Calculate(); } break;
			case ETaskCyclic.Cash: task.mDone += service.mCashSummary; task.Calculate(); break;
			case ETaskCyclic.PlayerPoints: task.mDone += service.mPlayerPoints; task.Calculate(); break;
			case ETaskCyclic.WorkshopPoints: task.mDone += service.mWorkshopPoints; task.Calculate(); break;
			}
		}
	}

	//----------------------------------------------------------------------------
	public static void SetPlayer()
	{
		foreach (Task task in mAvailable)
		{
			if (task.mData.mTypeMaster == ETaskMaster.Player)
			{
				// Assigned, not incremented: progress is the absolute level.
				task.mDone = Player.mLevel;
				task.Calculate();
			}
		}
	}

	//----------------------------------------------------------------------------
	public static void SetWorkshop()
	{
		foreach (Task task in mAvailable)
		{
			if (task.mData.mTypeMaster == ETaskMaster.Workshop)
			{
				task.mDone = Player.mWorkshopLevel;
				task.Calculate();
			}
		}
	}

	//----------------------------------------------------------------------------
	public static void SetReplaced(Unit unit)
	{
		// The unit's service must have data with a part, since its group is read unguarded.
		EPartGroup group = unit.mService.mData.mPart.mGroup;
		foreach (Task task in mAvailable)
		{
			switch (task.mData.mTypeCyclic)
			{
			case ETaskCyclic.ReplaceUnits: ++task.mDone; task.Calculate(); break;
			case ETaskCyclic.ReplaceEngineUnits: if (group == EPartGroup.Engine) { ++task.mDone; task.Calculate(); } break;
			case ETaskCyclic.ReplaceChassisUnits: if (group == EPartGroup.Chassis) { ++task.mDone; task.Calculate(); } break;
			case ETaskCyclic.ReplaceWheelUnits: if (group == EPartGroup.Wheel) { ++task.mDone; task.Calculate(); } break;
			}
		}
	}

	//----------------------------------------------------------------------------
	public static void SetRepaired(Unit unit)
	{
		EPartGroup group = unit.mService.mData.mPart.mGroup;
		foreach (Task task in mAvailable)
		{
			switch (task.mData.mTypeCyclic)
			{
			case ETaskCyclic.RepaireUnits: ++task.mDone; task.Calculate(); break;
			case ETaskCyclic.RepaireEngineUnits: if (group == EPartGroup.Engine) { ++task.mDone; task.Calculate(); } break;
			case ETaskCyclic.RepaireChassisUnits: if (group == EPartGroup.Chassis) { ++task.mDone; task.Calculate(); } break;
			case ETaskCyclic.RepaireWheelUnits: if (group == EPartGroup.Wheel) { ++task.mDone; task.Calculate(); } break;
			}
		}
	}

	//----------------------------------------------------------------------------
	public static void SetDiagnosed(int count)
	{
		foreach (Task task in mAvailable)
		{
			if (task.mData.mTypeCyclic == ETaskCyclic.Diagnostics)
			{
				task.mDone += count;
				task.Calculate();
			}
		}
	}

	//----------------------------------------------------------------------------
	public static void SetVulcanized()
	{
		foreach (Task task in mAvailable)
		{
			if (task.mData.mTypeCyclic == ETaskCyclic.Vulcanization)
			{
				++task.mDone;
				task.Calculate();
			}
		}
	}

	//----------------------------------------------------------------------------
	public static void SetPartBought(int count)
	{
		foreach (Task task in mAvailable)
		{
			if (task.mData.mTypeCyclic == ETaskCyclic.BuyParts)
			{
				task.mDone += count;
				task.Calculate();
			}
		}
	}

	//==========================================================================================
	/// <summary>
	/// Call at the end of the each game
	/// </summary>
	public static void SetCareer(Career career)
	{
		foreach (Task task in mAvailable)
		{
			if (task.mData.mType == ETask.Career && task.mData.mDataCareer == career)
			{
				++task.mDone;
				task.Calculate();
			}
		}
	}

	//----------------------------------------------------------------------------
	public static void CheckTaskCareer(Task task)
	{
		if (task.mData.mType == ETask.Career)
		{
			foreach (Career career in Career.mList)
			{
				if (career == task.mData.mDataCareer && career.mBought)
				{
					// Jumping to mCount gives 100% and triggers the completion popup.
					task.mDone = task.mCount;
					task.Calculate();
				}
			}
		}
	}
}
