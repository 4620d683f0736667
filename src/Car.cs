/*
 * Each Car component is one car model in the scene, built from group transforms that hold part
 * transforms; Start wraps every part in a Unit, links the units that must come off first using
 * CarData, and hides the car. SetCar picks the registered car whose name matches the service's car
 * and loads that service into it. Touch receives taps from the workshop camera: it first asks to
 * start or continue the service, then opens a group, then selects units. The static fields hold
 * the current place, selection and counters, which the GUI windows read and change. Save and Load
 * store the active service and its units in "Car.dat".
 */
using System.Collections.Generic;
using UnityEngine;

public class Car : MonoBehaviour
{
	/// <summary>
	/// Shared by all cars; Touch and ShowBack branch on it, and SetPlace also changes the car's
	/// visibility to match it.
	/// </summary>
	public static ECarPlace mPlace = ECarPlace.Service;
	public static Transform mSelectedGroup = null;
	public static Unit mSelectedUnit = null;
	/// <summary>
	/// Count recomputes both counters; SetDiagnosed and GuiDetached.Attach adjust them by one
	/// instead of recounting.
	/// </summary>
	public static int mUnitsDiagnostics = 0;
	public static int mUnitsDetached = 0;

	/// <summary>
	/// Every Car adds itself in Awake, so SetCar can search it by name.
	/// </summary>
	private static List<Car> mCars = new List<Car>();
	/// <summary>
	/// mStarted gates Touch until the start message is confirmed; mContinue only picks the message
	/// text and is set after loading.
	/// </summary>
	private static bool mStarted = false;
	private static bool mContinue = false;

	public Service mService;
	public List<Unit> mUnits = new List<Unit>();

	void Awake()
	{
		mCars.Add(this);
	}

	void Start()
	{
		// Expects car, then group, then part in the hierarchy, with the part's first child used as
		// its collider.
		foreach (Transform group in transform)
		{
			foreach (Transform t in group)
			{
				Unit unit = (Unit)t.gameObject.AddComponent(typeof(Unit));
				unit.mGroup = group;
				unit.mCollider = t.GetChild(0);
				mUnits.Add(unit);
			}
		}

		// A second pass is needed because GetUnit can resolve names only after every unit exists.
		CarData data = CarData.Get(name);

		foreach (Unit unit in mUnits)
		{
			foreach (string s in data.GetUnit(unit.name).mDetached)
				unit.mChilds.Add(GetUnit(s));

			unit.Set(unit.mGroup);
		}

		// The car stays hidden until SetCar activates it through Set.
		gameObject.SetActive(false);
	}

	void Update()
	{
		// Toolbox and Vulcanization hide the workshop when they close
		if (!Player.mWorkshop.gameObject.activeSelf)
			Player.mWorkshop.gameObject.SetActive(true);
	}

	Unit GetUnit(string name)
	{
		foreach (Unit unit in mUnits)
		{
			if (unit.name == name)
				return unit;
		}
		return null;
	}

	public static void SetCar(Service service)
	{
		foreach (Car car in mCars)
		{
			// If several cars match, the last one wins; if none matches, Player.mCar keeps
			// whatever it held before the call.
			if (car.name == service.mCar.ToString())
				Player.mCar = car;
		}

		Player.mCar.Set(service);
	}

	void Set(Service service)
	{
		mService = service;
		// The flags are static, so they must be reset for every new service.
		mStarted = false;
		mContinue = false;

		gameObject.SetActive(true);
		enabled = true;
		renderer.material.color = service.mColor;

		// Units are matched by part name across the chassis, engine and wheel lists; a unit with
		// no match is left as it was.
		List<ServiceUnit> units = new List<ServiceUnit>(service.mChassis);
		units.AddRange(service.mEngine);
		units.AddRange(service.mWheel);

		foreach (Unit unit in mUnits)
		{
			foreach (ServiceUnit s in units)
			{
				if (s.mData.mName == unit.name)
				{
					unit.SetAttached();
					unit.SetService(s);
				}
			}
		}

		// Shows the whole car, sets the place to Service and recounts.
		SetGroup(null);

		Gui.SetButtonService(true);
		Gui.mCarTime.SetService(service);
		Gui.mServiceInfo.SetService(service);
	}

	//-------------------------------------------------------------------------

	public void Touch(Transform hit)
	{
		// Before the start is confirmed, a touch only opens the confirmation, and the hit is
		// ignored.
		if (!mStarted)
		{
			Gui.mMessage.SetText(Localization.Get(mContinue ? ETranslate.SERVICE_CONTINUE_YES_NO : ETranslate.SERVICE_START_YES_NO));
			Gui.mMessage.mButtonOk.onClick += onClickStartOk;
			Gui.mMessage.mButtonCancel.onClick += onClickStartCancel;
			Gui.ShowMessage();

			if (Gui.mTutorial.mActive)
				Gui.mTutorial.SetNext("ServiceStart");
			return;
		}

		// The hit is the collider, the first child of a part, so its parent holds the Unit.
		Unit unit = hit.parent == null ? null : hit.parent.GetComponent<Unit>();

		if (unit == null || (mPlace != ECarPlace.Service && mPlace != ECarPlace.Group))
			return;

		// In the whole-car view a tap opens the unit's group; inside a group it selects the unit.
		if (mPlace == ECarPlace.Service)
			SetGroup(unit.mGroup);
		else
			SelectUnit(unit);
	}

	void onClickStartOk(GuiButton button, object tag)
	{
		// Reuses the cancel handler to unsubscribe and hide, so handlers don't pile up on the
		// shared message buttons.
		onClickStartCancel(button, tag);

		mStarted = true;
		Gui.mCar.SetService(mService);

		if (Gui.mTutorial.mActive)
			Gui.mTutorial.SetNext("ServiceStarted");
	}

	void onClickStartCancel(GuiButton button, object tag)
	{
		Gui.mMessage.mButtonOk.onClick -= onClickStartOk;
		Gui.mMessage.mButtonCancel.onClick -= onClickStartCancel;
		Gui.HideMessage();
	}

	//-------------------------------------------------------------------------

	public void SetPlace(ECarPlace place)
	{
		mPlace = place;
		// The car shows only in the Service and Group places, and camera control in the workshop
		// follows that.
		gameObject.SetActive(place == ECarPlace.Service || place == ECarPlace.Group);
		Player.mWorkshop.enabled = gameObject.activeSelf;
	}

	void SetGroup(Transform group)
	{
		// Clears the old selection before the visibility changes below.
		SelectUnit(null);

		mSelectedGroup = group;
		SetPlace(group == null ? ECarPlace.Service : ECarPlace.Group);

		foreach (Unit unit in mUnits)
		{
			// In the whole-car view every unit shows its group; in a group view only the attached
			// units of that group stay visible.
			if (group == null || (unit.mGroup == group && unit.mAttached))
				unit.ShowGroups();
			else
				unit.SetVisibility(false);
		}

		Count();
	}

	public void SelectUnit(Unit unit)
	{
		if (mSelectedUnit != null)
			mSelectedUnit.Deselect();

		mSelectedUnit = unit;
		Gui.mCar.mUnit.Set(unit);
		// The ternary keeps a null unit from being dereferenced through mService.
		Gui.SetPartName(unit == null ? string.Empty : Localization.Get(unit.mService.mData.mPart.mTranslate));

		if (unit == null)
			return;

		unit.Select();

		if (Player.mAutomaticZoom)
			Player.mWorkshop.Zoom(unit.transform);

		if (Gui.mTutorial.mActive)
			Gui.mTutorial.SelectUnit(unit.name);
	}

	public void ShowBack()
	{
		// Each case steps back one level. Toolbox sets mPlace directly instead of calling
		// SetPlace, so the car's visibility stays as it was.
		switch (mPlace)
		{
		case ECarPlace.Group:
			SetGroup(null);
			break;
		case ECarPlace.ToolScrew:
			Player.mToolScrew.Hide(false);
			break;
		case ECarPlace.Toolbox:
			Player.mToolbox.Hide();
			Player.mToolScrew.ShowWrench(false);
			mPlace = ECarPlace.ToolScrew;
			break;
		case ECarPlace.Repair:
			UnitRepair.mRepair.Back();
			SetPlace(mSelectedGroup == null ? ECarPlace.Service : ECarPlace.Group);
			break;
		case ECarPlace.Vulcanization:
			Player.mVulcanization.Hide();
			SetPlace(mSelectedGroup == null ? ECarPlace.Service : ECarPlace.Group);
			break;
		}
	}

	bool Undiagnosed(Unit unit)
	{
		// With a group open, only that group's units count; with none open, all units count.
		return unit.mStatusType == EUnitStatus.Unknown && (mSelectedGroup == null || unit.mGroup == mSelectedGroup);
	}

	void Count()
	{
		mUnitsDiagnostics = 0;
		mUnitsDetached = 0;

		foreach (Unit unit in mUnits)
		{
			if (Undiagnosed(unit))
				mUnitsDiagnostics++;
			if (!unit.mAttached)
				mUnitsDetached++;
		}
	}

	//-------------------------------------------------------------------------

	public void SetDiagnosed(Unit unit)
	{
		unit.SetDiagnosed();
		// The counter stays correct only if the unit was counted as undiagnosed in the current
		// scope.
		mUnitsDiagnostics--;
		Player.SetDiagnosed(1);
	}

	public void Diagnostics()
	{
		// Rebuilt each time, so only the units still undiagnosed in the current scope are queued.
		Gui.mDiagnostics.mUnits.Clear();

		foreach (Unit unit in mUnits)
		{
			if (Undiagnosed(unit))
				Gui.mDiagnostics.mUnits.Add(unit);
		}

		Gui.mDiagnostics.Start();
		Gui.mDiagnostics.onFinish += onDiagnosticsFinish;
		Gui.ShowPopup(Gui.mDiagnostics);
	}

	void onDiagnosticsFinish()
	{
		Gui.mDiagnostics.onFinish -= onDiagnosticsFinish;
		Gui.HidePopup(Gui.mDiagnostics);
		// Refreshes the unit panel so it shows the new diagnosis of the selection.
		Gui.mCar.mUnit.Set(mSelectedUnit);
	}

	public void DetachUnit()
	{
		// Needs a selected unit; the selection and part name are cleared because the unit is now
		// off the car.
		mSelectedUnit.Detach();
		mSelectedUnit = null;

		Gui.mCar.mUnit.Set(null);
		Gui.SetPartName(string.Empty);

		Count();
	}

	public void UnitDetachByScrew()
	{
		Player.mToolScrew.Show(mSelectedUnit);
		SetPlace(ECarPlace.ToolScrew);
	}

	public void SetReplaced(Unit unit)
	{
		unit.SetStatus(100);
		// The unit's group is passed to the service as an int index.
		mService.SetReplaced((int)unit.Group);
		// Pre-increment, so Check sees the new total.
		Achievement.mReplaced.Check(++Statistics.mReplaced);
		Task.SetReplaced(unit);
		Gui.mCar.mDetached.SetStatus(unit);
	}

	public void SetRepaired(Unit unit)
	{
		mService.SetRepaired((int)unit.Group);
		Achievement.mRepaired.Check(++Statistics.mRepaired);
		Task.SetRepaired(unit);
		Gui.mCar.mDetached.SetStatus(unit);
	}

	public void SetVulcanized(Unit unit)
	{
		// Vulcanization counts as a repair for the service; only the statistic and the task
		// differ.
		mService.SetRepaired((int)unit.Group);
		Achievement.mVulcanized.Check(++Statistics.mVulcanized);
		Task.SetVulcanized();
		Gui.mCar.mDetached.SetStatus(unit);
	}

	public void AttachedUnit(Unit unit)
	{
		// A unit attached outside the open group is hidden at once.
		if (mSelectedGroup != null && unit.mGroup != mSelectedGroup)
			unit.SetVisibility(false);

		// The service finishes only when no unit is detached and no red or yellow unit remains.
		if (mUnitsDetached != 0 || mService.mUnitsRedCount != 0 || mService.mUnitsYellowCount != 0)
			return;

		mService.mFinished = true;

		Gui.mServiceComplete.Set(this, mService);
		Gui.mServiceComplete.mButtonOk.onClick += onClickComplete;
		Gui.ShowPopup(Gui.mServiceComplete);
		Sound.mServiceComplete.Play();

		if (Gui.mTutorial.mActive)
			Gui.mTutorial.SetNext("ServiceComplete");
	}

	void onClickComplete(GuiButton button, object tag)
	{
		Gui.mServiceComplete.mButtonOk.onClick -= onClickComplete;
		Gui.HidePopup(Gui.mServiceComplete);

		// Payouts are applied before End clears Player.mCar.
		Player.SetCash(mService.mCashSummary);
		Player.SetLevel(mService.mPlayerPoints);
		Player.SetWorkshop(mService.mWorkshopPoints);

		Achievement.mServices.Check(++Statistics.mServices);

		if (mService.mFast > 0)
			Achievement.mServicesFast.Check(++Statistics.mServicesFast);

		switch (mService.mCar)
		{
		case ECar.TownCar: Achievement.mServicesCarTown.Check(++Statistics.mServicesCarTown); break;
		case ECar.VanCar: Achievement.mServicesCarVan.Check(++Statistics.mServicesCarVan); break;
		case ECar.FamilyCar: Achievement.mServicesCarFamily.Check(++Statistics.mServicesCarFamily); break;
		case ECar.SportCar: Achievement.mServicesCarSport.Check(++Statistics.mServicesCarSport); break;
		}

		Task.SetService(mService);

		End();

		if (Gui.mTutorial.mActive)
			Gui.mTutorial.SetNext("ServiceEnd");
	}

	public void ServiceResignation()
	{
		End();
	}

	void End()
	{
		SelectUnit(null);
		mSelectedGroup = null;
		mPlace = ECarPlace.Service;
		gameObject.SetActive(false);

		Player.mCar = null;

		Gui.mCar.EndService();
		Gui.mCarTime.EndService();
		Gui.SetButtonService(false);
		Gui.Save();
	}

	//-------------------------------------------------------------------------

	public static void Save()
	{
		Data.Prepare();

		if (Player.mCar != null)
		{
			Player.mCar.mService.SaveData();

			foreach (Unit unit in Player.mCar.mUnits)
				unit.SaveData();
		}

		Data.Save("Car.dat");
	}

	public static void Load()
	{
		Data.Load("Car.dat");

		// A Service group must come before its Unit groups, because the Unit case reads
		// Player.mCar set by SetCar.
		foreach (DataGroup group in Data.mGroups)
		{
			switch (group.mName)
			{
			case "Service":
				SetCar(new Service(group));
				break;

			case "Unit":
				foreach (Unit unit in Player.mCar.mUnits)
				{
					// Units are matched by their part code, the first value of the group's first
					// item.
					if (unit.mService.mData.mCode == group.mItems[0].GetString(0))
						unit.LoadData(group);
				}
				break;
			}
		}

		if (Player.mCar != null)
			Player.mCar.Loaded();
	}

	void Loaded()
	{
		foreach (Unit unit in mUnits)
		{
			if (!unit.mAttached)
				unit.SetCanBeAttached();

			// Replays replacements and repairs for units whose status went from Red or Yellow to
			// Green, so the service's counts fit the loaded units.
			if (unit.mStatusBaseType == EUnitStatus.Red && Unit.GetStatusType(unit.mStatus) == EUnitStatus.Green)
				mService.SetReplaced((int)unit.Group);
			else if (unit.mStatusBaseType == EUnitStatus.Yellow && Unit.GetStatusType(unit.mStatus) == EUnitStatus.Green)
				mService.SetRepaired((int)unit.Group);
		}

		// Makes the next touch ask to continue instead of start.
		mContinue = true;
		SetGroup(null);
	}
}
