public delegate void EventItem();
public delegate void EventItemOnChanged(GuiItem sender, int value);

public enum EAlign { LeftUp, Left, LeftDown, Center, RightUp, Right, RightDown, Up, Down, CenterH, CenterV }

/// <summary>
/// Disabled shares the value of Hided. Gui drops any popup in that state from mPopups.
/// </summary>
public enum EWindowState { Hided, Disabled = Hided, Show, Normal, Hide }

/// <summary>
/// Gui.Save tests mState &lt; Main, so Init, Logos and Loading must stay before Main in this order.
/// </summary>
public enum EGuiState { Init, Logos, Loading, Main, Workshop, Tasks, Orders, Statistics, Options, ServiceInfo }

public enum EGuiInfoState { Player, Workshop, Task, Achievement }

public enum EGuiWorkshopState { Main, Coins, Building, Equipment, Licences, Office, Warehouse }

public enum EGuiOptionsState { Main, Music, Parameters, Credits, Advertisement }

public enum EGuiWarehouse { Main, Engine, Chassis, Wheel }

public enum EPopup { Full, Horizontal, Vertical }

/// <summary>
/// None is another name for Unknown.
/// </summary>
public enum EUnitStatus { Unknown, None = Unknown, Green, Yellow, Red }

public enum EPartGroup { Chassis, Engine, Wheel, None }

public enum EPartRepair { Normal, Vulcanization }

public enum EPartWrench { None, Normal, Secket }

public enum ETool { }

public enum EToolSize { S10 }

/// <summary>
/// The order is used as an index into Career.mList, for example (int)ECareer.Building1. Inserting
/// or reordering entries shifts those indices.
/// </summary>
public enum ECareer
{
	Licence1, Licence2, Licence3, Licence4,
	Building1, Building2, Building3,
	Toolbox1, Toolbox2, Toolbox3,
	Vulcanization1, Vulcanization2, Vulcanization3,
	Training1, Training2, Training3,
	Advertisement1, Advertisement2, Advertisement3
}

public enum ETask { Cyclic, Career, Master }

public enum ETaskCyclic
{
	None, Services, ServicesInTime, ReplaceUnits, RepaireUnits, ReplaceEngineUnits, ReplaceChassisUnits, ReplaceWheelUnits,
	RepaireEngineUnits, RepaireChassisUnits, RepaireWheelUnits, Cash, BuyParts, Diagnostics, PlayerPoints, WorkshopPoints, Vulcanization
}

public enum ETaskMaster { None, Player, Workshop }

public enum ETaskCareer { None, Licence2, Toolbox2, Vulcanization2, Licence3, Building2, Toolbox3, Vulcanization3, Licence4, Building3 }

public enum EAchievement
{
	Tasks, Services, ServicesFast, ServicesCarTown, ServicesCarVan, ServicesCarFamily, ServicesCarSport, Cash, Coins,
	PlayerPoints, WorkshopPoints, Repaired, Replaced, Vulcanized, Diagnosed, PlayingTime
}

public enum ECarPlace { Service, Group, Toolbox, ToolScrew, Repair, Vulcanization }
