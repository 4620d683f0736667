// The host program: loads the scene stand-in, runs the player loop and plays the commands read on standard input.
using System;
using System.Globalization;
using UnityEngine;

public static class Program
{
	// args: data folder for saved games, screen width, screen height
	public static void Start(string[] args)
	{
		Host.SetDataPath(args.Length > 0 ? args[0] : "data");
		if (args.Length > 2)
			Host.SetScreen(int.Parse(args[1]), int.Parse(args[2]));
		// Host.Seed is given a constant, so every run is seeded the same way.
		Host.Seed(1);
		Scene.Load();
		Host.Frame();
	}

	// Plays one command; false after quit
	public static bool Command(string line)
	{
		// Runs of spaces or tabs count as one separator. A blank line gives no words and is
		// skipped without printing usage.
		string[] w = line.Split(new char[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0)
			return true;
		// The invariant culture makes "1.5" parse the same under any system locale. A missing
		// argument or a bad number throws, and the catch below prints the usage text.
		Func<int, float> f = i => float.Parse(w[i], CultureInfo.InvariantCulture);
		string usage = "commands: tap X Y, drag X1 Y1 X2 Y2, hold X Y SECONDS, scroll D, wait SECONDS, screen, quit";
		try
		{
			switch (w[0])
			{
				case "tap": Host.Tap(f(1), f(2)); break;
				case "drag": Host.Drag(f(1), f(2), f(3), f(4)); break;
				case "hold": Host.Hold(f(1), f(2), f(3)); break;
				case "scroll": Host.Scroll(f(1)); break;
				case "wait": Host.Wait(f(1)); break;
				case "screen": Console.WriteLine(Host.Describe()); break;
				case "quit": Host.Quit(); return false;
				default: Console.WriteLine(usage); break;
			}
		}
		catch (Exception e) when (e is IndexOutOfRangeException || e is FormatException)
		{
			Console.WriteLine(usage);
		}
		return true;
	}

	static void Main(string[] args)
	{
		Start(args);
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			if (!Command(line))
				return;
		}
		// Reaching the end of standard input shuts the host down the same way the quit command
		// does.
		Host.Quit();
	}
}
