using System;
using System.IO;
using System.Reflection;
using System.Runtime.Loader;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

// Starts the game the way example/ does, in a load context of its own, so each session begins like a fresh start of the program
public class Session
{
	/// <summary>
	/// Loads Game and Example afresh for each session so their static state starts over; every
	/// other assembly falls back to the default context and is shared.
	/// </summary>
	class Context : AssemblyLoadContext
	{
		protected override Assembly Load(AssemblyName name)
		{
			string path = Path.Combine(AppContext.BaseDirectory, name.Name + ".dll");
			// Returning null defers to the default context, so test and framework types stay the
			// same objects across sessions.
			return name.Name == "Game" || name.Name == "Example" ? LoadFromAssemblyPath(path) : null;
		}
	}

	public string mData;
	Assembly mGame;
	MethodInfo mCommand;

	public Session(string data = null, string lang = "en_US.UTF-8")
	{
		// A new temporary folder unless one is given; passing an earlier session's mData loads
		// that session's saves.
		mData = data ?? Path.Combine(Path.GetTempPath(), "game-" + Guid.NewGuid().ToString("N"));
		// Set before Start so the game picks its language at start-up. The environment and Console
		// are process-wide, which is why the assembly attribute above runs tests one at a time.
		Environment.SetEnvironmentVariable("LANG", lang);
		Context context = new Context();
		// Both assemblies come from the same context, so Program's references to Game resolve to
		// the mGame loaded below.
		Type program = context.LoadFromAssemblyName(new AssemblyName("Example")).GetType("Program");
		mGame = context.LoadFromAssemblyName(new AssemblyName("Game"));
		mCommand = program.GetMethod("Command");
		// The data folder is passed as the first program argument.
		program.GetMethod("Start").Invoke(null, new object[] { new string[] { mData } });
	}

	// Plays the commands as typed on the example's standard input, returns what they printed; fails on an error the game logged
	public string Play(params string[] commands)
	{
		// Errors are captured separately so the check below can fail the test on a logged error.
		StringWriter output = new StringWriter(), errors = new StringWriter();
		TextWriter console = Console.Out, error = Console.Error;
		Console.SetOut(output);
		Console.SetError(errors);
		try
		{
			foreach (string command in commands)
				mCommand.Invoke(null, new object[] { command });
		}
		finally
		{
			// Restored even when a command throws, so later output is not swallowed by a dead
			// writer.
			Console.SetOut(console);
			Console.SetError(error);
		}
		Xunit.Assert.DoesNotContain("Error:", errors.ToString());
		return output.ToString();
	}

	public string Screen()
	{
		return Play("screen");
	}

	// Logos, loading, tap to continue: the main screen
	public string Start()
	{
		// wait 10 covers the logos and loading; 400 240 is the centre of the 800x480 screen.
		return Play("wait 10", "tap 400 240", "wait 2", "screen");
	}

	const BindingFlags All = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static | BindingFlags.Instance;

	// A static field of the game, or a path of fields from it: "mWorkshop.mLicences.mButtonLicence2.mActive"
	public object Get(string type, string path)
	{
		Type owner = mGame.GetType(type);
		object value = null;
		foreach (string name in path.Split('.'))
		{
			// value starts null, so the first name must be a static field; later names are
			// instance fields of the previous value's runtime type. A null or missing field along
			// the path throws.
			value = owner.GetField(name, All).GetValue(value);
			owner = value?.GetType();
		}
		return value;
	}

	// The unit of the car in service with this object name
	public object UnitOf(string name)
	{
		// Needs a car in service; a null mCar makes the foreach throw.
		foreach (object unit in (System.Collections.IList)Get("Player", "mCar.mUnits"))
			if ((string)Of(unit, "name") == name)
				return unit;
		return null;
	}

	public int Int(string type, string path)
	{
		return Convert.ToInt32(Get(type, path));
	}

	// A data folder holding Player.dat and the other saves given ("Name.dat", "content", ...), in the Data format
	public static string Saves(string player, params string[] files)
	{
		string dir = Path.Combine(Path.GetTempPath(), "game-" + Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(dir);
		File.WriteAllText(Path.Combine(dir, "Player.dat"), player + "\n");
		// Arguments are name/content pairs, so an odd count throws on the last name.
		for (int i = 0; i < files.Length; i += 2)
			File.WriteAllText(Path.Combine(dir, files[i]), files[i + 1] + "\n");
		return dir;
	}

	// Player.dat of a game past its first-run tutorial (tutorials: repair, toolbox, vulcanization done)
	public static string Player(int cash, int coins, string level = "1:0", string workshop = "1:0", int building = 1, string tutorials = "1:1:1")
	{
		// Player(5000, 50, "3:20", "2:5") gives
		// "|Player^Cash:5000:50^Level:3:20^Workshop:2:5^Set:1:1:1^...".
		return "|Player^Cash:" + cash + ":" + coins + "^Level:" + level + "^Workshop:" + workshop + "^Set:" + building + ":1:1^Audio:50:100" +
			"^Quality:0^Faster:50:50^Camera:0:1^Tutorial:1:" + tutorials + "^AdOff:0|X";
	}

	// Each command followed by a second of play, then the screen
	public string Taps(params string[] taps)
	{
		// Each tap gets a second of play so the screen it opens has settled before the next tap.
		foreach (string tap in taps)
			Play(tap, "wait 1");
		return Screen();
	}

	// The saved file after leaving the game
	public string Saved(string file)
	{
		// Quitting is what makes the game write its saves.
		Play("quit");
		return File.ReadAllText(Path.Combine(mData, file));
	}

	public Type Type(string name)
	{
		return mGame.GetType(name);
	}

	// A field or property of an object of the game
	public static object Of(object o, string name)
	{
		PropertyInfo property = o.GetType().GetProperty(name);
		// A property wins over a field of the same name; if neither exists this throws.
		return property != null ? property.GetValue(o) : o.GetType().GetField(name, All).GetValue(o);
	}

	public object Call(string type, string method, params object[] args)
	{
		// The overload is matched on the arguments' runtime types (an int only fits an int
		// parameter), and a null argument throws. Only static methods can be called.
		return mGame.GetType(type).GetMethod(method, All, Array.ConvertAll(args, a => a.GetType())).Invoke(null, args);
	}
}
