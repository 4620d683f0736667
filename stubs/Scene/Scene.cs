// Stands in for the game's Unity scene: its named objects, laid out in front of their cameras, with the scene's scripts attached.
using UnityEngine;

public static class Scene
{
	static string[] mGroups = { "Chassis", "Engine", "Wheel" };

	public static void Load()
	{
		GameObject camera = Add("Main Camera", null, 0f, 0f, -5f, false);
		camera.tag = "MainCamera";
		camera.AddComponent<Camera>().fieldOfView = 60f;
		AudioSource music = camera.AddComponent<AudioSource>();
		music.clip = (AudioClip)Resources.Load("Sounds/Music", typeof(AudioClip));
		music.loop = true;
		music.Play();

		Add("Pivot", null, 0f, 0f, 0f, false);
		Add("Loading", null, 0f, 0f, 0f, false).AddComponent<Loading>();

		// Repair: the camera looks down from RepairPivot at the one part shown
		Add("Repair", null, 100f, 0f, 0f, false);
		Add("RepairPivot", null, 100f, 1f, 0f, false).transform.localRotation = Quaternion.Euler(90f, 0f, 0f);
		Transform[] groups = Groups(Add("RepairUnits", null, 100f, 0f, 0f, false).transform);
		// One object per part of Part's table; Gui.Awake builds the table again
		Part.Init();
		foreach(Part p in Part.mParts)
		{
			GameObject part = Add(p.mName, groups["PSK".IndexOf(p.mName[0])], 0f, 0f, 0f, true);
			Add("Kolizja", part.transform, 0f, 0f, 0f, true);
			part.SetActive(false);
		}
		Part.mParts.Clear();
		Part.mChassis.Clear();
		Part.mEngine.Clear();
		Part.mWheel.Clear();

		GameObject workshop = Add("Workshop", null, 0f, 0f, 0f, false);
		Models("Building", workshop.transform, 0f, 0f, 4f);
		workshop.AddComponent<Workshop>();

		// Toolbox: the camera looks along +z at the drawers, or at an open drawer from Pivot1/Pivot2
		Transform toolbox = Add("Toolbox", null, 50f, 0f, 0f, false).transform;
		Models("Toolbox", toolbox, 0f, 0f, 0.5f);
		Add("Pivot", toolbox, 0f, 0f, -3f, false);
		Add("Pivot1", toolbox, -0.6f, 0.25f, -1.5f, false);
		Add("Pivot2", toolbox, -0.6f, -0.25f, -1.5f, false);
		Drawer(toolbox, "Szuflada_1", 0.25f, "KluczPlaski_", 6, 2);
		Drawer(toolbox, "Szuflada_2", -0.25f, "KluczNasadowy_", 11, 2);
		toolbox.gameObject.AddComponent<Toolbox>();

		// ToolScrew: the camera looks down at the screw, the wrench around it
		Transform screw = Add("ToolScrew", null, 75f, 0f, 0f, true).transform;
		Add("Pivot", screw, 0f, 1f, 0f, false).transform.localRotation = Quaternion.Euler(90f, 0f, 0f);
		Add("KluczPlaski", screw, 0.25f, 0f, 0f, true).AddComponent<BoxCollider>();
		Add("KluczPlaskiRozmiar", screw, -0.25f, 0f, 0f, true).AddComponent<BoxCollider>();
		Add("KluczNasadowy", screw, 0f, 0f, 0.25f, true).AddComponent<BoxCollider>();
		Add("KluczNasadowyRozmiar", screw, 0f, 0f, -0.25f, true).AddComponent<BoxCollider>();
		Add("KluczNumer", screw, 0.3f, 0f, 0.3f, true);
		screw.gameObject.AddComponent<ToolScrew>();

		// Vulcanization: the camera looks down at the wheel from PivotUp, at the balanced wheel from PivotSide
		Transform vulcanization = Add("Vulcanization", null, 150f, 0f, 0f, false).transform;
		Models("Vulcanization", vulcanization, 0f, -0.5f, 0f);
		Add("PivotUp", vulcanization, 0f, 1.5f, 0f, false).transform.localRotation = Quaternion.Euler(90f, 0f, 0f);
		Add("PivotSide", vulcanization, 1f, 1.5f, 0f, false).transform.localRotation = Quaternion.Euler(90f, 0f, 0f);
		Transform wheel = Add("WheelUp", vulcanization, 0f, 0f, 0f, true).transform;
		wheel.localRotation = Quaternion.Euler(0f, 0f, 90f);
		Add("Tire", wheel, 0f, 0f, 0.25f, true).AddComponent<SphereCollider>();
		Add("WheelSide", vulcanization, 1f, 0f, 0f, true).AddComponent<SphereCollider>();
		vulcanization.gameObject.AddComponent<Vulcanization>();

		// Cars: the units of each group in rows of 15 facing the camera, below the top buttons
		for(ECar c = ECar.TownCar; c < ECar.MAX; c++)
		{
			GameObject car = Add(c.ToString(), null, 0f, 0f, 0f, true);
			groups = Groups(car.transform);
			int[] count = new int[3];
			foreach(UnitData u in CarData.Get(c).mUnits)
			{
				int g = "PSK".IndexOf(u.mName[0]);
				int i = count[g]++;
				GameObject unit = Add(u.mName, groups[g], (i % 15 - 7f) * 0.45f, (2.5f - g * 3 - i / 15) * 0.4f, 0f, true);
				Add("Kolizja", unit.transform, 0f, 0f, 0f, false).AddComponent<SphereCollider>();
			}
			car.AddComponent<Car>();
		}

		// Sound reads the volume that Gui.Awake loads
		camera.AddComponent<Gui>();
		camera.AddComponent<Sound>();
	}

	static GameObject Add(string name, Transform parent, float x, float y, float z, bool model)
	{
		GameObject o = new GameObject(name);
		o.transform.parent = parent;
		o.transform.localPosition = new Vector3(x, y, z);
		if(model)
			o.AddComponent<MeshRenderer>().material = (Material)Resources.Load("Materials/" + name, typeof(Material));
		return o;
	}

	static Transform[] Groups(Transform parent)
	{
		Transform[] groups = new Transform[3];
		for(int g = 0; g < 3; g++)
			groups[g] = Add(mGroups[g], parent, 0f, 0f, 0f, false).transform;
		return groups;
	}

	static void Models(string name, Transform parent, float x, float y, float z)
	{
		for(int i = 1; i <= 3; i++)
			Add(name + i, parent, x, y, z, true);
	}

	static void Drawer(Transform toolbox, string name, float y, string wrench, int size, int step)
	{
		Transform drawer = Add(name, toolbox, 0f, y, 0f, true).transform;
		Add("Kolizja", drawer, 0f, 0f, 0f, false).AddComponent<BoxCollider>();
		for(int i = 0; i < 5; i++)
			Add(wrench + (size + i * step), drawer, (i - 2) * 0.15f, -0.15f, 0f, true).AddComponent<BoxCollider>();
	}
}
