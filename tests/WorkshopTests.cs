/*
 * Plays the workshop pages, tasks, levels, achievements, statistics, options and languages from
 * the main menu, using the screen points in the constants. Game writes a save through
 * Session.Saves and starts it past the tutorial. Each test then taps through pages and asserts on
 * the returned screen text, on Player, Gui, Part, Service or Task fields, and on the saved files.
 * Paid and ModelActive use reflection to change or read state that no tap reaches. A purchase
 * confirmed through a store is only granted after Paid has set the flag.
 */
using System;
using System.Collections;
using System.IO;
using System.Reflection;
using Xunit;

// The workshop, tasks, levels and achievements, statistics, options and languages played through the game
public class WorkshopTests
{
	// Screen points (800x480): main menu, workshop/options pages (3x2 tiles), popups
	const string Options = "tap 170 90", Workshop = "tap 298 90", Tasks = "tap 400 90", Stats = "tap 400 28";
	/// <summary>
	/// Tiles are numbered row by row, with 1 to 3 on the top row and 4 to 6 below.
	/// </summary>
	const string Tile1 = "tap 142 161", Tile2 = "tap 400 161", Tile3 = "tap 658 161", Tile4 = "tap 142 341", Tile5 = "tap 400 341", Tile6 = "tap 658 341";
	const string Back = "tap 400 455", Home = "tap 91 455";
	/// <summary>
	/// BuyCash and BuyCoins are the two buttons of a purchase prompt, and MessageOk and LevelOk
	/// close the message and level-up popups.
	/// </summary>
	const string BuyCash = "tap 209 326", BuyCoins = "tap 297 326", MessageOk = "tap 209 306", LevelOk = "tap 159 356";

	// A game past its tutorial, from a save written in the Data format; files: "Name.dat", "content"
	static Session Game(int cash, int coins, string level, string workshop, params string[] files)
	{
		// Any extra files are handed to Session.Saves together with the generated player save, and
		// Start then loads them all.
		Session game = new Session(Session.Saves(Session.Player(cash, coins, level, workshop), files));
		game.Start();
		return game;
	}

	static void Paid(Session game)
	{
		// mPaid is a static field, so it is set with a null target, and the store confirms later
		// purchases for the rest of the run.
		game.Type("Billing").GetField("mPaid").SetValue(null, true);
	}

	/// <summary>
	/// ModelActive looks up the named child under the transform of the Player field and returns
	/// activeSelf of its game object. It therefore shows which model is currently enabled.
	/// </summary>
	static bool ModelActive(Session game, string owner, string model)
	{
		object transform = Session.Of(game.Get("Player", owner), "transform");
		object child = transform.GetType().GetMethod("Find").Invoke(transform, new object[] { model });
		return (bool)Session.Of(Session.Of(child, "gameObject"), "activeSelf");
	}

	[Fact]
	public void LicencesForCashAndCoinsBringTheVanAndTheChosenBuildingChangesTheModelAndIsSaved()
	{
		Session game = Game(500000, 200, "5:0", "10:0");
		// The licence costs 50000 cash (500000 to 450000) and 75 coins (200 to 125).
		game.Taps(Workshop, Tile4, "tap 513 168", BuyCash, MessageOk, "tap 287 314", BuyCoins, MessageOk, Back);
		Assert.Equal(450000, game.Int("Player", "mCash"));
		Assert.Equal(125, game.Int("Player", "mCoins"));

		game.Taps(Tile2, "tap 400 220", BuyCash, MessageOk);
		// The building costs 250000, and buying it enables Building2 and turns Building1 off.
		Assert.Equal(200000, game.Int("Player", "mCash"));
		Assert.True(ModelActive(game, "mWorkshop", "Building2"));
		Assert.False(ModelActive(game, "mWorkshop", "Building1"));
		// Choosing an owned building only asks for confirmation, and BuyCash answers it without a
		// cash check here.
		string change = game.Taps("tap 142 220");
		Assert.Contains("Do you want to choose this workshop?", change);
		game.Taps(BuyCash);
		Assert.True(ModelActive(game, "mWorkshop", "Building1"));

		game.Taps(Back, Tile3, "tap 400 168", BuyCoins, MessageOk);
		Assert.Equal(2, game.Int("Player", "mToolboxSet"));
		Assert.True(ModelActive(game, "mToolbox", "Toolbox2"));

		// After 200 seconds, at least one available service must offer the van car.
		game.Play("wait 200");
		bool van = false;
		foreach (object service in (IList)game.Get("Service", "mAvailable"))
			van |= Session.Of(service, "mCar").ToString() == "VanCar";
		Assert.True(van);
		Assert.Contains("Set:1:2:1", game.Saved("Player.dat"));
		// Careers.dat is read straight from disk rather than through Saved.
		Assert.Contains("L2:1^L3:1^L4:0^B1:1^B2:1", File.ReadAllText(Path.Combine(game.mData, "Careers.dat")));
	}

	[Fact]
	public void TrainingPaysPointsWhenItsTimeRunsOutAdvertisementAtOnceForCoinsAndTheLevelUpsOpenTheNewItemsPage()
	{
		Session game = Game(500000, 200, "1:0", "4:35");
		// The training costs 30000 cash, from 500000 down to 470000.
		string office = game.Taps(Workshop, Tile5, "tap 174 168", BuyCash, MessageOk);
		Assert.Contains("label \"Basic training\"", office);
		Assert.Contains("label \"2:5", office);
		Assert.Equal(470000, game.Int("Player", "mCash"));
		// After 170 seconds no points have been paid yet, and the level-up appears within the next
		// 12.
		game.Play("wait 170");
		Assert.Equal(1, game.Int("Player", "mLevel"));
		string level = game.Play("wait 12", "screen");
		Assert.Contains("New Player Level: 2", level);
		Assert.Contains("label \"(0/200)\"", level);

		string faster = game.Taps(LevelOk, "tap 174 314", BuyCash, MessageOk, "tap 626 318");
		Assert.Contains("Faster advertisement\\ncosts 5 Coins.", faster);
		string workshop = game.Taps(MessageOk);
		Assert.Contains("New Workshop Level: 5", workshop);
		// Coins drop by the 5 named in the prompt.
		Assert.Equal(195, game.Int("Player", "mCoins"));
		Assert.Contains("label \"(5/50)\"", workshop);
		game.Taps(LevelOk);
		// Closing the level-up popup leaves the workshop on its Equipment page.
		Assert.Equal("Equipment", game.Get("Gui", "mWorkshop.mState").ToString());
	}

	[Fact]
	public void FasterWorkWithTooFewCoinsIsRefusedAndWorkshopLevelsGoOnPastTheLastNewItemWithTheirMasterTasks()
	{
		Session game = Game(500000, 3, "1:0", "10:95", "Tasks.dat", "|Tasks^C1:0:0^C2:0:0^MW:10:0|Data^Time:200^New:0|X", "TaskData.dat", "|Levels^Career:0^Master:2|X");
		// With 3 coins the faster work is refused, and the balance is left as it was.
		Assert.Contains("You do not have enough Coins!", game.Taps(Workshop, Tile5, "tap 174 314", BuyCash, MessageOk, "tap 626 318", MessageOk));
		Assert.Equal(3, game.Int("Player", "mCoins"));

		Assert.Contains("New Workshop Level: 11", game.Taps("tap 591 306", Home, "wait 180"));
		Assert.Contains("Gain 11 Workshop Level", game.Taps(LevelOk));
		game.Taps("tap 209 330");
		// Accepting the master task pays 15 coins, from 3 to 18.
		Assert.Equal(18, game.Int("Player", "mCoins"));
		Assert.Contains("Gain 2 Player Level", game.Taps("wait 30", Tasks));
	}

	[Fact]
	public void WarehousePartsCostLessByQuantityArriveAfterTheDeliveryOrAtOnceForACoin()
	{
		Session game = Game(500000, 200, "5:0", "10:0");
		string buy = game.Taps(Workshop, Tile6, "tap 174 241", "tap 185 133", "tap 300 270", "tap 300 270", "tap 300 270");
		// Three quantity taps bring the discount to 7%, so the order totals $697.
		Assert.Contains("label \"7%\"", buy);
		Assert.Contains("label \"$697\"", buy);
		game.Taps("tap 209 356");
		Assert.Equal(500000 - 697, game.Int("Player", "mCash"));
		object part = ((IList)game.Get("Part", "mEngine"))[0];
		// One unit counts at once, and the other three arrive after the delivery time.
		Assert.Equal(1, (int)Session.Of(part, "mCount"));
		game.Play("wait 31");
		// After 31 seconds the count has reached 4.
		Assert.Equal(4, (int)Session.Of(part, "mCount"));

		string faster = game.Taps("tap 185 133", "tap 300 270", "tap 297 356");
		Assert.Contains("Faster delivery\\ncosts 1 Coins.", faster);
		game.Taps(MessageOk);
		// Paying one coin delivers the extra unit at once, so the count is 5 and the coins are
		// 199.
		Assert.Equal(5, (int)Session.Of(part, "mCount"));
		Assert.Equal(199, game.Int("Player", "mCoins"));
	}

	[Fact]
	public void NotEnoughCashOrCoinsIsRefusedAndACoinPackIsGrantedOnlyWhenTheStoreConfirms()
	{
		Session game = Game(1000, 10, "5:0", "10:0");
		game.Taps(Workshop, Tile4, "tap 513 168", BuyCash);
		// With 1000 cash the licence is refused, and the balance stays the same.
		Assert.Equal(1000, game.Int("Player", "mCash"));
		string coins = game.Taps(BuyCoins);
		Assert.Contains("You do not have enough Coins!", coins);
		Assert.Equal(10, game.Int("Player", "mCoins"));
		game.Taps(MessageOk);
		// Closing the refusal opens the Coins page, where a pack can be bought.
		Assert.Equal("Coins", game.Get("Gui", "mWorkshop.mState").ToString());

		Assert.Contains("buy 100 Coins?", game.Taps(Tile1));
		game.Taps(MessageOk);
		// Without Paid the store does not confirm, so no coins are granted.
		Assert.Equal(10, game.Int("Player", "mCoins"));
		Paid(game);
		game.Taps(Tile1, MessageOk);
		Assert.Equal(110, game.Int("Player", "mCoins"));
	}

	[Fact]
	public void ATaskMovesWithPlayPaysItsCoinsOnCompletionThenTheAchievementAndANewTaskFollow()
	{
		Session game = Game(500000, 200, "5:0", "10:0", "Tasks.dat", "|Tasks^C12:18:0|Data^Time:300^New:0|X",
			"Stats.dat", "|Stats^Tasks:99|X");
		Assert.Contains("label \"18/20\"", game.Taps(Tasks));
		// The saved task stands at 18/20, and buying two parts completes it.
		string done = game.Taps(Back, Workshop, Tile6, "tap 174 241", "tap 185 133", "tap 300 270", "tap 300 270", "tap 209 356");
		Assert.Contains("Task completed:", done);
		Assert.Contains("Buy 20 parts", done);
		string achievement = game.Taps("tap 209 330");
		// Completing the task pays 5 coins, and the saved task counter of 99 then brings the
		// Perfectionist achievement.
		Assert.Equal(205, game.Int("Player", "mCoins"));
		Assert.Contains("Perfectionist", achievement);
		game.Taps("tap 209 330", Home);
		// Right after completion no task is available, and a new one appears within 300 seconds.
		Assert.Empty((IList)game.Get("Task", "mAvailable"));
		game.Play("wait 300");
		Assert.NotEmpty((IList)game.Get("Task", "mAvailable"));
	}

	[Fact]
	public void StatisticsShowEveryCounterAndItsInfoPage()
	{
		Session game = Game(500000, 200, "5:0", "10:0", "Stats.dat",
			"|Stats^Services:3:1^ServicesCar:1:1:1:0^Units:4:5^Cash:1234:7^Points:80:9^Tasks:12^Vulcanized:2^Diagnosed:11^Time:374|X");
		string stats = game.Taps(Stats);
		foreach (string value in new string[] { "12", "1.234", "7", "80", "9", "3", "1" })
			Assert.Contains("label \"" + value + "\" ", stats);
		string info = game.Taps("tap 129 327");
		Assert.Contains("label \"Perfectionist\"", info);
		Assert.Contains("label \"Completed tasks\"", info);
		Assert.Contains("label \"12\" ", info);
		// The info page no longer shows the cash label at that position.
		Assert.DoesNotContain("label \"500.000\" 34,60", info);
		// Back returns to the list, and two leftward drags scroll to the remaining counters.
		string more = game.Play("tap 400 455", "wait 1", "drag 700 300 100 300", "wait 1", "drag 700 300 100 300", "wait 1", "screen");
		foreach (string value in new string[] { "4\"", "5\"", "2\"", "11\"", "6:" })
			Assert.Contains("label \"" + value, more);
	}

	[Fact]
	public void OptionsChangeAndSaveTheVolumesAndParametersShowCreditsReachSignInAndRefuseAdvertisementOffUnpaid()
	{
		Session game = Game(500000, 200, "5:0", "10:0");
		string music = game.Taps(Options, Tile1, "drag 400 205 300 205", "drag 526 287 400 287");
		Assert.Contains("label \"10%\"", music);
		Assert.Contains("label \"50%\"", music);
		object main = game.Type("UnityEngine.Camera").GetProperty("main").GetValue(null);
		// The music slider sets the main camera's audio volume, and the sound slider sets each
		// source in Sound.mSources.
		Assert.Equal(0.1f, (float)Session.Of(Session.Of(main, "audio"), "volume"), 3);
		foreach (object source in (IList)game.Get("Sound", "mSources"))
			Assert.Equal(0.5f, (float)Session.Of(source, "volume"), 3);

		string parameters = game.Taps(Back, Tile2, "drag 324 115 470 115", "drag 400 197 520 197", "drag 400 270 459 270", "tap 320 336", "tap 320 392");
		Assert.Contains("label \"High\"", parameters);
		Assert.Equal(1, game.Int("Player", "mAutomaticZoom"));

		Assert.Contains("Producer", game.Taps(Back, Tile3));
		game.Taps(Back, Tile4);
		object google = game.Type("Singleton`1").MakeGenericType(game.Type("GooglePlayManager")).GetProperty("instance").GetValue(null);
		// The sign-in tiles are checked through the shown field of the singleton instance, which
		// is reached by reflection.
		Assert.Equal("achievements", Session.Of(google, "shown"));
		game.Taps(Tile5);
		Assert.Equal("Highscore", Session.Of(google, "shown"));

		Assert.Contains("Do you want to disable in-game advertisement?", game.Taps(Tile6, "tap 300 267"));
		game.Taps(MessageOk);
		// The advertisement switch is refused until Paid is set, then accepted.
		Assert.False((bool)game.Get("Player", "mAdvertisementOff"));
		Paid(game);
		game.Taps(Tile6, "tap 300 267", MessageOk);
		Assert.True((bool)game.Get("Player", "mAdvertisementOff"));
		// The saved line holds all the option changes, and a reload shows 73% on the parameters
		// page.
		Assert.Contains("Audio:10:50^Quality:1^Faster:97:73^Camera:1:0^Tutorial:1:1:1:1^AdOff:1", game.Saved("Player.dat"));
		Session again = new Session(game.mData);
		again.Start();
		Assert.Contains("label \"73%\"", again.Taps(Options, Tile2));
	}

	[Theory]
	[InlineData("en_US.UTF-8", "Tap anywhere to continue", "Welcome to")]
	[InlineData("pl_PL.UTF-8", "Dotknij gdziekolwiek, aby kontynuować", "Witamy w grze")]
	[InlineData("ru_RU.UTF-8", "Коснитесь экрана, чтобы продолжить", "Добро пожаловать")]
	[InlineData("de_DE.UTF-8", "Drücke eine Taste um fortzufahren", "Wilkommen im")]
	[InlineData("fr_FR.UTF-8", "Touche n'importe où pour continuer", "Bienvenue sur le Jeu")]
	[InlineData("es_ES.UTF-8", "Toca para continuar", "Bienvenido al juego")]
	[InlineData("zh_CN.UTF-8", "按点击任意位置以继续", "欢迎来到游戏")]
	public void EachLanguageShowsItsTextsOnTheMainScreenAndInAPopup(string lang, string tap, string welcome)
	{
		// The locale name passed with a null data directory selects the language of a fresh run.
		Session game = new Session(null, lang);
		Assert.Contains("label \"" + tap + "\"", game.Play("wait 10", "screen"));
		Assert.Contains(welcome, game.Play("tap 400 240", "wait 2", "screen"));
	}
}
