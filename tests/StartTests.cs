/*
 * Drives a Session through startup with scripted taps and waits, then checks the returned screen
 * text and reads game fields by their path. One test follows a first run from the logos to the
 * main screen. One test pushes points over a level threshold. One test saves Player values and
 * loads them into a second Session that shares the data directory. The last test writes a full
 * save and checks that replaying a quit at the logos or at the main screen leaves every file
 * unchanged.
 */
using System.Collections.Generic;
using System.IO;
using Xunit;

public class StartTests
{
	[Fact]
	public void FirstRunShowsLogosLoadingThenTheMainScreenWithTheTutorial()
	{
		Session game = new Session();
		// Split on the usage text gives one more piece than there are occurrences, so Length - 1
		// counts them. "tap 400" lacks a Y and "wait soon" has no number, and the test expects the
		// usage text once for each of them.
		Assert.Equal(2, game.Play("tap 400", "wait soon").Split("commands: tap X Y").Length - 1);
		Assert.Contains("Textures/Logos 2,1 322x400", game.Play("wait 1", "screen"));
		// The same Session keeps running, so this second logo is checked a further 4 seconds after
		// the first.
		Assert.Contains("Textures/Logos 327,2 280x400", game.Play("wait 4", "screen"));
		Assert.Contains("label \"Tap anywhere to continue\"", game.Play("wait 5", "screen"));
		// A tap in the screen centre dismisses the prompt, and two seconds later the main screen
		// is read.
		string main = game.Play("tap 400 240", "wait 2", "screen");
		Assert.Contains("label \"2.000\"", main);
		Assert.Contains("label \"20\"", main);
		Assert.Contains("label \"(0/100)\"", main);
		Assert.Contains("label \"(0/10)\"", main);
		Assert.Contains("Welcome to\\nCar Mechanic Simulator 2014.", main);
		// mState is read as a field of Gui and compared as text.
		Assert.Equal("Main", game.Get("Gui", "mState").ToString());
	}

	[Fact]
	public void PointsLevelUpAtTheThresholdQueueThePopupAndOpenWhatBecameAvailable()
	{
		Session game = new Session();
		game.Start();
		Assert.False((bool)game.Get("Gui", "mWorkshop.mLicences.mButtonLicence2.mActive"));
		// Nine points stay below the workshop threshold, so the level is still 1 and no popup is
		// queued.
		game.Call("Player", "SetWorkshop", 9);
		Assert.Equal(1, game.Int("Player", "mWorkshopLevel"));
		Assert.Null(game.Get("Gui", "mPopupInfo"));

		// Added to the earlier 9, this point reaches the 10 shown as "(0/10)", so level 2 starts
		// again from progress 0.
		game.Call("Player", "SetWorkshop", 1);
		game.Call("Player", "SetLevel", 100);
		Assert.Equal(2, game.Int("Player", "mWorkshopLevel"));
		Assert.Equal(0, game.Int("Player", "mWorkshopProgress"));
		Assert.Equal(2, game.Int("Player", "mLevel"));
		Assert.True((bool)game.Get("Gui", "mWorkshop.mLicences.mButtonLicence2.mActive"));
		// The workshop popup is the current one, and exactly one more waits in the queue.
		Assert.Equal("Workshop", game.Get("Gui", "mPopupInfo.mState").ToString());
		Assert.Single((System.Collections.IList)game.Get("Gui", "mPopupsInfo"));
		Assert.Contains("label \"(0/20)\"", game.Play("wait 1", "screen"));
	}

	[Fact]
	public void PlayerSaveThenLoadGivesBackTheSameValues()
	{
		Session game = new Session();
		game.Start();
		game.Call("Player", "SetCash", 1234);
		game.Call("Player", "SetCoins", 7);
		game.Call("Player", "SetLevel", 150);
		game.Call("Player", "SetWorkshop", 13);
		game.Call("Player", "SetSound", 40);
		game.Call("Player", "SetWorkshopType", 2);
		game.Call("Player", "Save");

		// The second Session reads the directory the first one saved to.
		Session again = new Session(game.mData);
		again.Start();
		foreach (string field in new[] { "mCash", "mCoins", "mLevel", "mLevelProgress", "mWorkshopLevel", "mWorkshopProgress", "mSound", "mWorkshopSet", "mMusic" })
			Assert.Equal(game.Int("Player", field), again.Int("Player", field));
		// 3234 is the 1234 passed to SetCash plus the 2000 that a fresh main screen shows, so
		// SetCash adds to the balance.
		Assert.Equal(3234, again.Int("Player", "mCash"));
		Assert.Equal(2, again.Int("Player", "mWorkshopSet"));
	}

	[Fact]
	public void EveryPartOfTheStateIsLoadedAsItWasSavedAndLeavingBeforeTheMainScreenSavesNothing()
	{
		// The Replace edits the generated player save before it is written.
		Session game = new Session(Session.Saves(Session.Player(5000, 50, "3:20", "2:5").Replace("Faster:50:50", "Faster:23:73")));
		game.Start();
		game.Play("wait 300", "tap 502 92", "wait 1", "tap 400 110", "wait 1", "tap 259 336", "wait 1", "quit");
		string[] files = Directory.GetFiles(game.mData);
		// The script ends with a quit, and after it the directory holds nine files.
		Assert.Equal(9, files.Length);
		Dictionary<string, string> saved = new Dictionary<string, string>();
		foreach (string file in files)
			saved[file] = File.ReadAllText(file);
		Assert.Contains("|Service^Car:", saved[Path.Combine(game.mData, "Car.dat")]);
		Assert.Contains("^Faster:23:73^", saved[Path.Combine(game.mData, "Player.dat")]);

		// quit during the logos, then from the main screen
		foreach (string[] play in new[] { new[] { "wait 2", "quit" }, new[] { "wait 10", "tap 400 240", "wait 0.6", "quit" } })
		{
			// Each replay starts a fresh Session on the same directory, and every file must stay
			// byte-equal.
			new Session(game.mData).Play(play);
			foreach (string file in files)
				Assert.Equal(saved[file], File.ReadAllText(file));
		}

		// a save cut short to an empty file loads as if it were not there
		File.WriteAllText(Path.Combine(game.mData, "Car.dat"), "");
		Session cut = new Session(game.mData);
		cut.Start();
		Assert.Equal("Main", cut.Get("Gui", "mState").ToString());
		// With Car.dat empty, the game still reaches the main screen but holds no car.
		Assert.Null(cut.Get("Player", "mCar"));
	}
}
