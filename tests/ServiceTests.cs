/*
 * Drives the order list, the first-run tutorial and the end of a service through the game's text
 * commands, and reads the results back by reflection. Game writes a Player.dat past the tutorial
 * plus any other saves, then starts the game. On finds a 3D object's tap point on the current
 * screen, and Label reads the text printed at an exact position. CarReplaced is a service whose
 * only step left is attaching a replaced wheel, so a test reaches the completion popup or resigns
 * in a few taps. Restart tests reuse mData, so a second Session loads what the first one saved.
 */
using System;
using System.Collections;
using System.IO;
using System.Text.RegularExpressions;
using Xunit;

// Orders, the first-run tutorial, resigning, resuming and the completion popup, played through the game
public class ServiceTests
{
	// Screen points (800x480): main bar, order info, messages, the car panels, the detached list, the completion popup
	const string Orders = "tap 502 92", ServiceInfo = "tap 613 92", FirstOrder = "tap 400 110", Take = "tap 259 336", Prolong = "tap 347 336", Cancel = "tap 541 336";
	const string Ok = "tap 209 306", No = "tap 591 306", Back = "tap 400 455", Continue = "tap 400 240";
	const string Diagnose = "tap 45 214", Detach = "tap 45 306", Resign = "tap 756 174", CarBack = Resign, Detached = "tap 756 346";
	const string Item = "tap 199 169", Replace = "tap 139 326", Attach = "tap 227 326", Paid = "tap 189 370";

	// A red wheel (WA4 = K1_Kolo) already replaced and waiting to be attached, the rest of the town car green
	const string CarReplaced = "|Service^Car:0^Color:255:0:0^Data:A4^Client:3^Level:1^Player:5^Workshop:1^Fast:0^Cash:140^Time:30^Available:800^New:0^Unit:WA4:10|Unit^C:WA4^S:100^A:0^B:0^D:1:0:1^T:1|X";

	// A game past its tutorial; building: the workshop set; files: "Name.dat", "content"
	static Session Game(int coins = 20, int building = 1, params string[] files)
	{
		// Starts with 2000 cash and level and workshop "1:0"; building selects the workshop set.
		Session game = new Session(Session.Saves(Session.Player(2000, coins, "1:0", "1:0", building), files));
		game.Start();
		return game;
	}

	// The tap on a 3D object of the screen: "K1_Kolo" for "object K1_Kolo/Kolizja x,y"
	static string On(Session game, string name)
	{
		// Any child of the object matches, so callers name only the unit.
		Match m = Regex.Match(game.Screen(), "object " + name + "/\\S+ (-?\\d+),(-?\\d+)");
		Assert.True(m.Success, name + " is not on the screen");
		return "tap " + m.Groups[1].Value + " " + m.Groups[2].Value;
	}

	// The text of the label drawn at x,y
	static string Label(string screen, int x, int y)
	{
		// Needs the exact x,y followed by a space; when no such label exists, the empty string
		// comes back.
		return Regex.Match(screen, "label \"([^\"]*)\" " + x + "," + y + " ").Groups[1].Value;
	}

	[Fact]
	public void OrdersArriveExpireAreProlongedForCoinsAndTakingOneBringsItsCar()
	{
		Session game = Game();
		// The list is read once and kept, so the asserts below see it change as the game adds and
		// drops orders.
		IList available = (IList)game.Get("Service", "mAvailable");
		Assert.Equal(3, available.Count);
		object first = available[0];
		object last = available[2];
		game.Taps(Orders);
		// Two minutes with the order list open bring a fourth order.
		game.Play("wait 120");
		Assert.Equal(4, available.Count);

		string info = game.Taps(FirstOrder);
		// The expected text is the first order's translation, fetched through the game's
		// Localization.Get.
		object text = game.Type("Localization").GetMethod("Get", new[] { game.Type("ETranslate") }).Invoke(null, new[] { Session.Of(Session.Of(first, "mData"), "mTranslate") });
		Assert.Contains("label \"" + text + "\"", info);
		Assert.Contains("Reservation\\ncosts 2 Coins.", game.Taps(Prolong));
		// Prolonging costs 2 coins (20 to 18) and resets the time left to about an hour: 3590 to
		// 3599 s after the taps' waits.
		Assert.Contains("label \"59:5", game.Taps(Ok));
		Assert.Equal(18, game.Int("Player", "mCoins"));
		Assert.InRange((int)Session.Of(first, "mAvailableTime"), 3590, 3599);

		// Cancel closes the order info, so its text is gone from the screen.
		Assert.DoesNotContain(text.ToString(), game.Taps(FirstOrder, Cancel));
		// Waiting out the last order's time removes it, while the prolonged first order stays.
		game.Play("wait " + Session.Of(last, "mAvailableTime"));
		Assert.False(available.Contains(last));
		Assert.True(available.Contains(first));

		// Taking the order makes it the service of the arriving car, and the first tap on that car
		// offers to start it.
		game.Taps(FirstOrder, Take);
		Assert.False(available.Contains(first));
		Assert.Same(first, game.Get("Player", "mCar.mService"));
		Assert.Equal("Main", game.Get("Gui", "mState").ToString());
		Assert.True((bool)game.Get("Gui", "mButtonService.mActive"));
		Assert.Contains("Do you want to start the service?", game.Taps(On(game, "K1_Kolo")));
	}

	[Fact]
	public void AnOrderIsNotProlongedWithoutCoinsNorTakenWhileACarIsInService()
	{
		// 1 coin, less than the 2 a reservation costs.
		Session game = Game(1);
		object first = ((IList)game.Get("Service", "mAvailable"))[0];
		game.Taps(Orders, FirstOrder, Prolong);
		int time = (int)Session.Of(first, "mAvailableTime");
		string refused = game.Taps(Ok);
		Assert.Contains("You do not have enough Coins!", refused);
		Assert.Equal(1, game.Int("Player", "mCoins"));
		// The timer keeps running through the refusal: at most one second is lost during the tap's
		// wait.
		Assert.InRange((int)Session.Of(first, "mAvailableTime"), time - 1, time);

		object second = ((IList)game.Get("Service", "mAvailable"))[1];
		// The first order is taken; a second Take from the next row must not replace the car's
		// service.
		game.Taps(No, Take, Orders, "tap 400 220", Take);
		Assert.Same(first, game.Get("Player", "mCar.mService"));
		Assert.True(((IList)game.Get("Service", "mAvailable")).Contains(second));
	}

	[Fact]
	public void TheFirstRunTutorialIsPlayedFromItsFirstStateToItsLastAndSaved()
	{
		// A Session without data starts from a new folder, so the first-run tutorial begins.
		Session game = new Session();
		game.Start();
		// Plays the taps, then checks that the tutorial reached the given state; the states in
		// between are not checked.
		Action<int, string[]> step = (state, taps) =>
		{
			game.Taps(taps);
			Assert.Equal(state, game.Int("Gui", "mTutorial.mState"));
		};
		step(3, new[] { Continue, Continue, Orders });
		step(5, new[] { FirstOrder, Take });
		step(7, new[] { Continue, On(game, "P_Przekladnia") });
		step(10, new[] { Ok, Continue, ServiceInfo });
		step(13, new[] { Back, Continue, Continue });
		game.Taps(On(game, "K1_Kolo"));
		step(14, new[] { On(game, "K1_Kolo") });
		step(17, new[] { Diagnose, "wait 2", Continue, Continue });
		step(19, new[] { Detach, "wait 2" });
		step(22, new[] { Detached, Continue, Continue });
		step(26, new[] { Item, Replace, Attach });
		// The tutorial service pays $500 for parts.
		Assert.Contains("label \"$500\" 402,185", game.Taps(Continue, "wait 2"));
		step(28, new[] { Paid });
		// Paid ends the tutorial service: it is counted and the car is gone.
		Assert.Equal(2610, game.Int("Player", "mCash"));
		Assert.Equal(1, game.Int("Statistics", "mServices"));
		Assert.Null(game.Get("Player", "mCar"));
		step(32, new[] { Continue, Continue, "tap 400 92", Back });
		step(37, new[] { Continue, "tap 298 92", "tap 658 341", "tap 626 241", Continue });
		step(41, new[] { "tap 185 133", "tap 300 270", "tap 209 356", "tap 91 455" });
		step(44, new[] { "tap 150 25", Back, Continue });
		Assert.False((bool)game.Get("Gui", "mTutorial.mActive"));
		// Once finished, the tutorial is saved as done and normal orders can be taken.
		Assert.True((bool)game.Get("Player", "mTutorial"));
		game.Taps(Orders, FirstOrder, Take);
		Assert.Contains("Do you want to start the service?", game.Taps(On(game, "K1_Kolo")));
		Assert.Contains("Tutorial:1:", game.Saved("Player.dat"));
	}

	[Fact]
	public void ResigningSendsTheCarAwayWithTheInstalledPartsAndForgetsTheService()
	{
		// With the saved status back at 10 the wheel is red again, so Replace takes one from
		// stock.
		Session game = Game(20, 1, "Car.dat", CarReplaced.Replace("S:100", "S:10"));
		IList wheels = (IList)game.Get("Part", "mWheel");
		object wheel = null;
		foreach (object part in wheels)
			wheel = Session.Of(part, "mName").ToString() == "K_Kolo" ? part : wheel;
		int stock = (int)Session.Of(wheel, "mCount");
		game.Taps(On(game, "K1_Kolo"), Ok, Detached, Item, Replace);
		Assert.Equal(stock - 1, (int)Session.Of(wheel, "mCount"));

		// Resign warns that the installed parts will be lost.
		string message = game.Taps("tap 661 326", Resign);
		Assert.Contains("You will lose all installed parts.", message);
		string gone = game.Taps(Ok);
		Assert.Null(game.Get("Player", "mCar"));
		Assert.DoesNotContain("object ", gone);
		Assert.False((bool)game.Get("Gui", "mButtonService.mActive"));
		// The part installed on the car does not go back to stock.
		Assert.Equal(stock - 1, (int)Session.Of(wheel, "mCount"));
		Assert.Equal("|X", game.Saved("Car.dat").Trim());
		Assert.Equal(0, game.Int("Statistics", "mServices"));

		// A new session over the same folder loads the emptied Car.dat, so no car comes back.
		Session again = new Session(game.mData);
		Assert.DoesNotContain("object ", again.Start());
	}

	[Fact]
	public void ARestartInTheMiddleOfAServiceContinuesTheSameCarWithItsDetachedAndDiagnosedParts()
	{
		Session game = Game();
		game.Taps(Orders, FirstOrder, Take);
		// Keeps the service object to compare with the one loaded after the restart.
		object service = game.Get("Player", "mCar.mService");
		// Diagnoses and detaches the wheel, goes back to the car, then diagnoses the battery, so
		// quit saves both a detached and a diagnosed unit.
		game.Taps(On(game, "K1_Kolo"), Ok, On(game, "K1_Kolo"), On(game, "K1_Kolo"), Diagnose, "wait 2", Detach, "wait 2", CarBack);
		game.Taps(On(game, "S_Akumulator"), On(game, "S_Akumulator"), Diagnose, "wait 2");
		object wheel = game.UnitOf("K1_Kolo"), battery = game.UnitOf("S_Akumulator");
		Assert.False((bool)Session.Of(wheel, "mAttached"));
		game.Play("quit");

		Session again = new Session(game.mData);
		again.Start();
		object car = again.Get("Player", "mCar");
		Assert.NotNull(car);
		object loaded = Session.Of(car, "mService");
		// The restarted game lives in its own load context, so its objects are of other types and
		// fields are compared as text.
		foreach (string field in new[] { "mCar", "mClient", "mCash", "mPlayerPoints", "mUnitsRedCount", "mUnitsYellowCount" })
			Assert.Equal(Session.Of(service, field).ToString(), Session.Of(loaded, field).ToString());
		foreach (object[] unit in new[] { new[] { wheel, again.UnitOf("K1_Kolo") }, new[] { battery, again.UnitOf("S_Akumulator") } })
		{
			foreach (string field in new[] { "mAttached", "mStatus", "mStatusType", "mStatusBaseType" })
				Assert.Equal(Session.Of(unit[0], field).ToString(), Session.Of(unit[1], field).ToString());
		}
		// After the reload only the wheel is off the car.
		Assert.Equal(1, again.Int("Car", "mUnitsDetached"));
		Assert.Contains("Do you want to continue the service?", again.Taps(On(again, "K2_Kolo")));
		// The detached list shows the wheel with the status it had before the restart.
		Assert.Contains("label \"" + Session.Of(wheel, "mStatus") + "%\" 300,240", again.Taps(Ok, Detached, Item));
	}

	[Fact]
	public void TheCompletionPopupPaysWhatItShowsWithTheWorkshopBonusAndCountsTheService()
	{
		// Building 2, with the unchanged CarReplaced whose wheel only waits to be attached.
		Session game = Game(20, 2, "Car.dat", CarReplaced);
		game.Taps(On(game, "K2_Kolo"), Ok, Detached, Item, Attach);
		// This first Paid tap comes before the popup appears, so the car is still in service.
		game.Taps(Paid);
		Assert.NotNull(game.Get("Player", "mCar"));
		string popup = game.Play("wait 3", "screen");
		// Each amount is read from its popup line with the leading "$" cut off.
		int service = int.Parse(Label(popup, 402, 150).Substring(1)), parts = int.Parse(Label(popup, 402, 185).Substring(1));
		int time = int.Parse(Label(popup, 402, 255).Substring(1)), workshop = int.Parse(Label(popup, 402, 285).Substring(1));
		// 140 is the Cash of the service record and 500 the parts; 21 is the workshop amount with
		// building 2.
		Assert.Equal(new[] { 140, 500, 21 }, new[] { service, parts, workshop });
		// The total line is the sum of the service, parts, time and workshop amounts.
		Assert.Equal("$" + (service + parts + time + workshop), Label(popup, 402, 330));
		// 5 matches the record's Player:5.
		Assert.Equal("5", Label(popup, 296, 105));

		string main = game.Taps(Paid);
		Assert.Equal(2000 + service + parts + time + workshop, game.Int("Player", "mCash"));
		// Level progress 5 of 100 and workshop progress 1 of 10 after this one service.
		Assert.Contains("label \"(5/100)\"", main);
		Assert.Contains("label \"(1/10)\"", main);
		Assert.Null(game.Get("Player", "mCar"));
		Assert.Equal(1, game.Int("Statistics", "mServices"));
		Assert.Equal(1, game.Int("Statistics", "mServicesCarTown"));
		Assert.Contains("Services:1:0^ServicesCar:1:0:0:0", game.Saved("Stats.dat"));
	}
}
