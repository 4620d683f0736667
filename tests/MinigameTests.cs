/*
 * Plays the service minigames through the game's text commands, then checks the game's state by
 * reflection. Game writes a save with a TownCar already in service, starts the game, and taps the
 * K1_Kolo wheel and then OK, so each test begins with the service open. Tap and Unit turn the
 * object positions that "screen" prints into tap commands. Select opens the wheel group before
 * picking a unit, and Spin drags around a pivot until a condition holds. Tests then read fields,
 * unit states and the saved files, which Saved writes by quitting the game.
 */
using System;
using System.Collections;
using System.IO;
using System.Text.RegularExpressions;
using Xunit;

// The service's minigames and part paths played through the game on a TownCar in service
public class MinigameTests
{
	// Screen points (800x480): the unit panel (left), the car panel (right), popups
	const string Diagnose = "tap 45 214", Detach = "tap 45 306";
	const string Back = "tap 756 174", Diagnostics = "tap 756 260", Detached = "tap 756 346";
	/// <summary>
	/// Item1 to Item3 are the first three entries of the detached list, 216 px apart; Replace and
	/// Attach are the buttons under the picked entry.
	/// </summary>
	const string Ok = "tap 209 306", FirstOk = "tap 279 336", Item1 = "tap 199 169", Item2 = "tap 415 169", Item3 = "tap 631 169";
	const string Replace = "tap 139 326", Attach = "tap 227 326", ClientBuy = "tap 209 330", ClientFaster = "tap 297 330";

	// A game past its tutorials (or not: tutorials "0") with a TownCar in service, from the saves:
	// units "^Unit:CODE:STATUS" (red < 34 <= yellow < 67 <= green), unit states "|Unit^C:CODE^...", parts "^CODE:COUNT"
	static Session Game(string units, string states = "", string parts = null, int coins = 200, string tutorials = "1:1:1")
	{
		// The player has 5000 cash and level and workshop "3:0". The Car.dat service record
		// carries Cash:300, Player:30 and Workshop:1, which the completion test reads back as
		// level and workshop progress. Parts.dat is written with no records unless parts are
		// given.
		Session game = new Session(Session.Saves(Session.Player(5000, coins, "3:0", "3:0", 1, tutorials), "Car.dat", "|Service^Car:0^Color:255:255:255^Data:A4^Client:1" +
			"^Level:1^Player:30^Workshop:1^Fast:0^Cash:300^Time:600^Available:800^New:0" + units + states + "|X", "Parts.dat", parts == null ? "" : "|Parts" + parts + "|X"));
		game.Start();
		// The first tap on the car raises the service prompt, and OK accepts it.
		game.Taps(Unit(game.Screen(), "K1_Kolo"), Ok);
		return game;
	}

	static string Unit(string screen, string name)
	{
		// Units are hit through their "Kolizja" child, the name the screen prints for them.
		return Tap(screen, name + "/Kolizja");
	}

	// The tap on an object of the 3D view as the screen shows it: "K1_Kolo/Kolizja", "WheelUp/Tire"
	static string Tap(string screen, string name)
	{
		// The name goes into the pattern unescaped, and coordinates may be negative when the
		// object lies outside the 800x480 screen.
		Match m = Regex.Match(screen, "object " + name + " (-?\\d+),(-?\\d+)");
		Assert.True(m.Success, name + " not on screen");
		return "tap " + m.Groups[1].Value + " " + m.Groups[2].Value;
	}

	// Turns the object around the screen point (x, y) by drags started on it, 60 degrees each, clockwise or not, until done
	static void Spin(Session game, string name, int x, int y, bool clockwise, Func<bool> done)
	{
		// done is checked before every drag, so an object that is already turned costs no drag;
		// after 30 drags the assert below fails.
		for (int i = 0; i < 30 && !done(); i++)
		{
			string[] at = Tap(game.Screen(), name).Split(' ');
			// The object's offset from the pivot, so each drag starts where the object is drawn.
			float dx = float.Parse(at[1]) - x, dy = float.Parse(at[2]) - y;
			// Within about 14 px of the pivot (14² = 196 < 200) a drag would barely turn anything,
			// so it starts 20 px to the right instead.
			if (dx * dx + dy * dy < 200)
				dx = 20;
			double a = (clockwise ? 60 : -60) * Math.PI / 180;
			// Rotates the offset by the angle with the usual rotation formula; with y growing
			// downward, a positive angle turns clockwise on screen. For dx 20, dy 0, clockwise,
			// the drag runs from (x+20, y) to (x+10, y+17).
			game.Play("drag " + (x + dx) + " " + (y + dy) + " " + (int)(x + dx * Math.Cos(a) - dy * Math.Sin(a)) + " " + (int)(y + dx * Math.Sin(a) + dy * Math.Cos(a)), "wait 0.1");
		}
		Assert.True(done(), name + " not turned");
	}

	// Opens the wheel group and selects the unit
	static string Select(Session game, string name)
	{
		string screen = game.Screen();
		// With no group open, the first tap on a unit only opens its group, so the second tap
		// below is what selects it.
		if (game.Get("Car", "mSelectedGroup") == null)
			screen = game.Taps(Unit(screen, name));
		return game.Taps(Unit(screen, name));
	}

	static int Stock(Session game, string part)
	{
		// Looks the part up by name in the wheel parts list; -1 marks a name that is not in the
		// list, as opposed to a stock of 0.
		foreach (object p in (IList)game.Get("Part", "mWheel"))
			if ((string)Session.Of(p, "mName") == part)
				return (int)Session.Of(p, "mCount");
		return -1;
	}

	[Fact]
	public void OneUnitIsDiagnosedThenTheRestOfItsGroupForCoinsAndTooFewCoinsAreRefused()
	{
		// WA4 at 50 is yellow (34 <= 50 < 67); WC1 and E1 at 10 are red values that only
		// diagnostics reveal.
		Session game = Game("^Unit:WA4:50^Unit:WC1:10^Unit:E1:10");
		Select(game, "K1_Kolo");
		Assert.Contains("label \"50%\"", game.Play(Diagnose, "wait 4", "screen"));
		Assert.Equal("Yellow", Session.Of(game.UnitOf("K1_Kolo"), "mStatusType").ToString());

		// Diagnosing the rest of the group costs 2 coins, taken from the 200 that Game starts
		// with, which leaves 198 after OK.
		string coins = game.Taps(Diagnostics);
		Assert.Contains("Partial diagnostics\\ncosts 2 Coins.", coins);
		game.Taps(Ok);
		Assert.Equal(198, game.Int("Player", "mCoins"));
		// The shock absorber in the wheel's group turns red while the battery stays unknown; in
		// the save the two differ only in their T field.
		Assert.Equal("Red", Session.Of(game.UnitOf("K3_AmortyzatorT"), "mStatusType").ToString());
		Assert.Equal("Unknown", Session.Of(game.UnitOf("S_Akumulator"), "mStatusType").ToString());
		Assert.Equal(0, game.Int("Car", "mUnitsDiagnostics"));
		string saved = game.Saved("Car.dat");
		Assert.Contains("C:WC1^S:10^A:1^B:0^D:0:0:0^T:1", saved);
		Assert.Contains("C:E1^S:10^A:1^B:0^D:0:0:0^T:0", saved);

		// One coin is less than the 2 the diagnostics cost, so the refusal leaves both the coins
		// and the wheel's unknown status unchanged.
		Session poor = Game("^Unit:WA4:50", coins: 1);
		poor.Taps(Unit(poor.Screen(), "K1_Kolo"));
		Assert.Contains("You do not have enough Coins!", poor.Taps(Diagnostics, Ok));
		Assert.Equal(1, poor.Int("Player", "mCoins"));
		Assert.Equal("Unknown", Session.Of(poor.UnitOf("K1_Kolo"), "mStatusType").ToString());
	}

	static int State(Session game, string path)
	{
		return game.Int("Player", path);
	}

	[Fact]
	public void AWheelIsVulcanizedThroughEveryStepWithItsTutorialTheFirstTimeAndAnotherForCoins()
	{
		// The third minigame flag, vulcanization, is 0, so its tutorial runs for the first wheel
		// only.
		Session game = Game("^Unit:WA4:50^Unit:WB4:50", tutorials: "1:1:0");
		Select(game, "K1_Kolo");
		// The two literal taps are Item1 and Replace; for a yellow wheel they open the
		// vulcanization.
		string vulcanization = game.Taps(Diagnose, "wait 3", Detach, Detached, "tap 199 169", "tap 139 326");
		Assert.Contains("Touch the rim and spin it clockwise", vulcanization);
		// Each tap at the centre dismisses the tutorial message that comes before the step it
		// explains.
		game.Taps("tap 400 240");
		// mVulcanization.mState climbs with the steps: above 0 after the clockwise spin, above 3
		// after the reverse one, 6 while the wheel waits to be slid down, and 7 when done.
		Spin(game, "WheelUp/Tire", 400, 240, true, () => State(game, "mVulcanization.mState") > 0);
		Assert.Contains("spin in the opposite direction", game.Taps("wait 1"));
		game.Taps("tap 400 240");
		Spin(game, "WheelUp/Tire", 400, 240, false, () => State(game, "mVulcanization.mState") > 3);
		Assert.Contains("Pressure gauge must stop at the green field.", game.Taps("wait 1"));
		game.Taps("tap 400 240", "hold 555 234 3.3");
		Assert.Contains("slide down for the wheel to start rotating", game.Taps());
		game.Taps("tap 400 240");
		// Up to 20 rounds of two downward slides, stopping as soon as the state moves past 6.
		for (int i = 0; i < 20 && State(game, "mVulcanization.mState") == 6; i++)
			game.Play("drag 400 240 400 470", "drag 400 240 400 470", "wait 1");
		Assert.Equal(7, State(game, "mVulcanization.mState"));
		Assert.Equal(100, (int)Session.Of(game.UnitOf("K1_Kolo"), "mStatus"));
		Assert.True((bool)game.Get("Player", "mTutorialVulcanization"));
		Assert.False((bool)game.Get("Gui", "mTutorial.mActive"));
		Assert.Equal(1, game.Int("Statistics", "mVulcanized"));
		Assert.Equal("Group", game.Get("Car", "mPlace").ToString());

		Select(game, "K2_Kolo");
		Assert.Equal("K2_Kolo", Session.Of(game.Get("Car", "mSelectedUnit"), "name"));
		// The second wheel is the second detached entry (tap 415 169); with its tutorial done, tap
		// 45 306 now offers automatic vulcanization for 1 coin.
		Assert.Contains("Automatic vulcanization\\ncosts 1 Coins.", game.Taps(Diagnose, "wait 3", Detach, Detached, "tap 415 169", "tap 139 326", "tap 45 306"));
		game.Taps(Ok);
		// 200 - 1 = 199, since no diagnostics were bought in this test.
		Assert.Equal(199, game.Int("Player", "mCoins"));
		Assert.Equal(100, (int)Session.Of(game.UnitOf("K2_Kolo"), "mStatus"));
		Assert.Equal(2, game.Int("Statistics", "mVulcanized"));
		// Both yellow wheels are mended, so no yellow unit is left.
		Assert.Equal(0, game.Int("Player", "mCar.mService.mUnitsYellowCount"));
		// The save now holds the first-run flag and all three minigame flags as 1.
		Assert.Contains("Tutorial:1:1:1:1", game.Saved("Player.dat"));
	}

	[Fact]
	public void AYellowPartIsRepairedInTheMinigameWithItsTutorialTheFirstTimeAndAnotherForCoins()
	{
		// The first minigame flag, repair, is 0, so the repair tutorial runs once.
		Session game = Game("^Unit:WA6:50^Unit:WB6:50", tutorials: "0:1:1");
		Select(game, "K1_SprezynaP");
		Assert.Contains("Parts marked with yellow need to be repaired.", game.Taps(Diagnose, "wait 3", Detach, Detached, "tap 199 169", "tap 139 326"));
		string repair = game.Taps("tap 400 240", "tap 400 240");
		// Short horizontal drags at the centre play the repair until the screen says "Fixed!", for
		// at most 40 rounds.
		for (int i = 0; i < 40 && !repair.Contains("Fixed!"); i++)
			repair = game.Play("drag 395 240 405 240", "wait 0.1", "screen");
		// A repair by hand brings the part up to 67, the lowest green status; the automatic repair
		// below reaches 100.
		Assert.Equal(67, (int)Session.Of(game.UnitOf("K1_SprezynaP"), "mStatus"));
		game.Taps(Ok);
		Assert.True((bool)game.Get("Player", "mTutorialRepair"));
		Assert.Equal(1, game.Int("Statistics", "mRepaired"));
		Assert.Equal("Group", game.Get("Car", "mPlace").ToString());

		Select(game, "K2_SprezynaP");
		Assert.Equal("K2_SprezynaP", Session.Of(game.Get("Car", "mSelectedUnit"), "name"));
		// Here tap 45 346, not the 45 306 of the vulcanization test, starts the automatic repair
		// for 1 coin.
		Assert.Contains("Automatic repair\\ncosts 1 Coins.", game.Taps(Diagnose, "wait 3", Detach, Detached, "tap 415 169", "tap 139 326", "tap 45 346"));
		game.Taps(Ok);
		Assert.Equal(199, game.Int("Player", "mCoins"));
		Assert.Equal(100, (int)Session.Of(game.UnitOf("K2_SprezynaP"), "mStatus"));
		Assert.Equal(2, game.Int("Statistics", "mRepaired"));
		Assert.Equal(0, game.Int("Player", "mCar.mService.mUnitsYellowCount"));
		Assert.Equal("Group", game.Get("Car", "mPlace").ToString());
		Assert.Contains("C:WB6^S:100^A:0", game.Saved("Car.dat"));
	}

	[Fact]
	public void AUnitHeldByAScrewNeedsTheRightWrenchFromTheToolboxTurnedWithItsTutorialTheFirstTime()
	{
		// The extra unit state gives WA4 a D field of 1:1:0, which the save is expected to show as
		// 1:0:1 once the screw is off; the toolbox flag is 0.
		Session game = Game("^Unit:WA4:10", "|Unit^C:WA4^S:10^A:1^B:0^D:1:1:0^T:0", tutorials: "1:0:1");
		Select(game, "K1_Kolo");
		Assert.Contains("You must choose the correct size and type of wrench.", game.Taps(Detach));
		string screw = game.Taps("tap 400 240", "tap 400 240");
		// Tapping the wrench-size object opens the toolbox; the drawer is opened through its
		// Kolizja child, then a wrench is picked from it.
		string toolbox = game.Taps(Tap(screw, "ToolScrew/KluczNasadowyRozmiar"));
		Assert.Contains("Select the appropriate key", toolbox);
		toolbox = game.Taps("tap 400 240");
		toolbox = game.Taps(Tap(toolbox, "Szuflada_2/Kolizja"));
		// Size 11 is refused and OK returns to the screw; size 17 fits and leads on to the turning
		// step.
		Assert.Contains("Wrong wrench", game.Taps(Tap(toolbox, "Szuflada_2/KluczNasadowy_11")));
		screw = game.Taps(Ok);
		toolbox = game.Taps(Tap(screw, "ToolScrew/KluczNasadowyRozmiar"));
		toolbox = game.Taps(Tap(toolbox, "Szuflada_2/Kolizja"));
		screw = game.Taps(Tap(toolbox, "Szuflada_2/KluczNasadowy_17"));
		Assert.Contains("turning the key clockwise", screw);
		game.Taps("tap 400 240");
		// Spins until the wheel is no longer attached.
		Spin(game, "ToolScrew/KluczNasadowy", 400, 240, false, () => !(bool)Session.Of(game.UnitOf("K1_Kolo"), "mAttached"));
		Assert.True((bool)game.Get("Player", "mTutorialToolbox"));
		Assert.False((bool)game.Get("Gui", "mTutorial.mActive"));
		Assert.Equal("Group", game.Get("Car", "mPlace").ToString());
		Assert.Equal(1, game.Int("Car", "mUnitsDetached"));
		// Selecting another unit straight away checks that the group is still open after the
		// minigame.
		Select(game, "K1_Lacznik");
		Assert.Equal("K1_Lacznik", Session.Of(game.Get("Car", "mSelectedUnit"), "name"));
		Assert.Contains("C:WA4^S:10^A:0^B:0^D:1:0:1", game.Saved("Car.dat"));
	}

	[Fact]
	public void DetachingAUnitThatBlocksAnotherAsksToDismantleItFirst()
	{
		// The link K1_Lacznik is blocked by the wheel attached over it.
		Session game = Game("^Unit:WA4:10");
		Select(game, "K1_Lacznik");
		Assert.Contains("Dismantle\\nthis part first!", game.Taps(Detach));
		// The popup names the blocking unit as its first entry; FirstOk detaches only that unit
		// and leaves the link on.
		Assert.Equal("K1_Kolo", Session.Of(game.Get("Gui", "mCar.mUnit.mItemFirst.mUnit"), "name"));
		game.Taps(FirstOk);
		Assert.False((bool)Session.Of(game.UnitOf("K1_Kolo"), "mAttached"));
		Assert.True((bool)Session.Of(game.UnitOf("K1_Lacznik"), "mAttached"));
		Select(game, "K1_Lacznik");
		game.Taps(Detach);
		Assert.False((bool)Session.Of(game.UnitOf("K1_Lacznik"), "mAttached"));
		// The wheel and then the link make two detached units.
		Assert.Equal(2, game.Int("Car", "mUnitsDetached"));
	}

	[Fact]
	public void RedPartsAreReplacedFromStockOrBoughtForTheClientDeliveredOrAtOnceForCoins()
	{
		// All three units are red at 10; one group diagnostics (2 coins) reveals them before they
		// are detached.
		Session game = Game("^Unit:WA4:10^Unit:WC1:10^Unit:WD1:10");
		Select(game, "K1_Kolo");
		game.Taps(Diagnostics, Ok, "wait 2");
		foreach (string unit in new string[] { "K1_Kolo", "K3_AmortyzatorT", "K4_AmortyzatorT" })
		{
			Select(game, unit);
			game.Taps(Detach);
		}
		// The wheel is in stock, so Replace takes one without a prompt, leaving 1 K_Kolo.
		game.Taps(Detached, Item1, Replace);
		Assert.Equal(100, (int)Session.Of(game.UnitOf("K1_Kolo"), "mStatus"));
		Assert.Equal(1, Stock(game, "K_Kolo"));
		Assert.Equal(1, game.Int("Statistics", "mReplaced"));

		// With no shock absorber in stock, Replace offers the client's purchase; ClientBuy orders
		// the part without touching the player's cash.
		Assert.Contains("Customer will pay for this part.", game.Taps(Item2, Replace));
		game.Taps(ClientBuy);
		Assert.Equal(1, (int)Session.Of(game.UnitOf("K3_AmortyzatorT"), "mBoughtByClient"));
		Assert.Equal(5000, game.Int("Player", "mCash"));
		// Until the part is delivered, Replace asks again; tap 591 330 leaves the prompt and the
		// unit stays at 10.
		Assert.Contains("Customer will pay for this part.", game.Taps(Replace));
		game.Taps("tap 591 330");
		Assert.Equal(10, (int)Session.Of(game.UnitOf("K3_AmortyzatorT"), "mStatus"));
		// After 30 s the ordered part is there, and Replace fits it while the stock stays at 0.
		game.Play("wait 30");
		game.Taps(Replace);
		Assert.Equal(100, (int)Session.Of(game.UnitOf("K3_AmortyzatorT"), "mStatus"));
		Assert.Equal(0, Stock(game, "K_AmortyzatorT"));

		// ClientFaster with OK delivers at once for 1 coin: 200 - 2 - 1 = 197.
		game.Taps(Item3, Replace, ClientFaster, Ok);
		Assert.Equal(197, game.Int("Player", "mCoins"));
		Assert.Equal(100, (int)Session.Of(game.UnitOf("K4_AmortyzatorT"), "mStatus"));
		Assert.Equal(0, Stock(game, "K_AmortyzatorT"));
		Assert.Equal(0, game.Int("Player", "mCar.mService.mUnitsRedCount"));
		Assert.Equal(3, game.Int("Statistics", "mReplaced"));
		Assert.Contains("W6:1^W7", game.Saved("Parts.dat"));
	}

	[Fact]
	public void AttachingAPartWhoseParentIsOffAsksToAttachThatFirstAndTheLastAttachCompletesTheService()
	{
		// Only the wheel is given, red at 10.
		Session game = Game("^Unit:WA4:10");
		Select(game, "K1_Kolo");
		game.Taps(Diagnostics, Ok, "wait 2");
		Select(game, "K1_Lacznik");
		// FirstOk detaches the wheel that blocks the link, then the link itself comes off.
		game.Taps(Detach, FirstOk);
		Select(game, "K1_Lacznik");
		// The replaced part cannot be attached while its parent link is off.
		game.Taps(Detach, Detached, Item1, Replace);
		Assert.Contains("Install\\nthis part first!", game.Taps(Attach));
		Assert.Equal("K1_Lacznik", Session.Of(game.Get("Gui", "mCar.mDetached.mItemFirst.mUnit"), "name"));
		game.Taps(FirstOk);
		Assert.True((bool)Session.Of(game.UnitOf("K1_Lacznik"), "mAttached"));
		Assert.Equal(1, game.Int("Car", "mUnitsDetached"));
		// Attaching the last detached part ends the service, and its popup shows $1.952.
		string complete = game.Taps(Item1, Attach, "wait 3");
		Assert.Contains("label \"Congratulations!\"", complete);
		Assert.Contains("label \"$1.952\"", complete);
		game.Taps("tap 189 370");
		// 5000 + 1952 = 6952; the level and workshop progress equal the Player:30 and Workshop:1
		// of the service record.
		Assert.Equal(6952, game.Int("Player", "mCash"));
		Assert.Equal(30, game.Int("Player", "mLevelProgress"));
		Assert.Equal(1, game.Int("Player", "mWorkshopProgress"));
		Assert.Equal(1, game.Int("Statistics", "mServices"));
		Assert.Equal(1, game.Int("Statistics", "mServicesCarTown"));
		// The finished service removes the car from the player and from Car.dat.
		Assert.Null(game.Get("Player", "mCar"));
		Assert.DoesNotContain("Service", game.Saved("Car.dat"));
	}

	[Fact]
	public void AutomaticZoomBringsTheCameraCloserToAPickedPartOnlyWhenItIsOnAndADoubleTapResetsIt()
	{
		Session game = Game("^Unit:WA4:50");
		// Camera and wheel positions are read through the game's own UnityEngine types, which come
		// from the session's load context.
		object camera = Session.Of(game.Type("UnityEngine.Camera").GetProperty("main").GetValue(null), "transform");
		object wheel = Session.Of(game.UnitOf("K1_Kolo"), "transform");
		// Vector3.Distance between the positions of two transforms, called by reflection.
		Func<object, object, float> distance = (a, b) => (float)game.Type("UnityEngine.Vector3").GetMethod("Distance").Invoke(null, new[] { Session.Of(a, "position"), Session.Of(b, "position") });
		float start = distance(camera, wheel);
		Select(game, "K1_Kolo");
		// With automatic zoom off, selecting the wheel leaves the camera where it was.
		Assert.Equal(start, distance(camera, wheel));

		// These taps go through the settings and turn automatic zoom on, as the next assert
		// confirms.
		game.Taps("tap 170 90", "tap 400 161", "tap 320 336", "tap 91 455");
		Assert.True((bool)game.Get("Player", "mAutomaticZoom"));
		game.Taps(Unit(game.Screen(), "K1_Kolo"));
		// Now picking the wheel must bring the camera at least 0.5 units closer.
		Assert.InRange(distance(camera, wheel), 0f, start - 0.5f);

		// Two taps in a row at the bottom of the view make a double tap, which puts the camera
		// back at its starting distance.
		game.Play("tap 400 470", "tap 400 470");
		Assert.Equal(start, distance(camera, wheel));
	}
}
