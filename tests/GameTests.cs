/*
 * Drives the game's scripts through the player's Load, Step, Frame and Press, then checks three
 * things: the scene listing, PlayerPrefs, and what was written to the console. The constructor
 * resets the shared static state before every test and points Console at a StringWriter. That way
 * Debug.Log, OpenURL and "No button" lines all land in one buffer the asserts can search. Listings
 * are compared as whole strings, so they depend on the order the scene's objects were made and on
 * which of them are active.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

// The scripts share static state (PlayerPrefs, GameManager, the billing stand-in): one class, so the tests run one at a time.
public class GameTests {

	/// <summary>
	/// Scene 0 made HelpScreen, ExitDialog and RateUs too; this is the listing when all three are
	/// hidden.
	/// </summary>
	const string Menu = "Scene 0: MainMenu";
	/// <summary>
	/// The two objects listed between FrCar and Selection, in place of Play, while the shown car is
	/// locked.
	/// </summary>
	const string Locked = "Locked, StoreBtn";
	/// <summary>
	/// Tests clear its StringBuilder before a load so later asserts see only what that load wrote.
	/// </summary>
	readonly StringWriter output = new StringWriter();

	public GameTests() {
		PlayerPrefs.DeleteAll();
		GoogleIAB.bought.Clear();
		Application.quitting = false;
		Console.SetOut(output);
	}

	/// <summary>
	/// Follows the creation order in scene 1 with one car shown; Selection(2, Locked) gives "Scene
	/// 1: Car_2, Car2Specs, BKCar, FrCar, Locked, StoreBtn, Selection".
	/// </summary>
	static string Selection(int car, string buttons) {
		return "Scene 1: Car_" + car + ", Car" + car + "Specs, BKCar, FrCar, " + buttons + ", Selection";
	}

	/// <summary>
	/// Each line goes through Step, so a level asked for by one line is already loaded before the
	/// next line is pressed.
	/// </summary>
	void Steps(params string[] lines) {
		foreach (string line in lines) {
			Player.Step(line);
		}
	}

	[Fact]
	public void FirstRunLocksCarsAndRemoveAdsOnce() {
		Player.Load(0);
		Assert.True(PlayerPrefsX.GetBool("isFirstTime"));
		foreach (string key in new[] { "unlock_ducatti", "unlock_sportscar", "unlock_remove_ads" }) {
			// Default true, so a false answer means the first run wrote the key as false.
			Assert.False(PlayerPrefsX.GetBool(key, true));
		}
		PlayerPrefsX.SetBool("unlock_ducatti", true);
		// A second load must not reset a key that is already stored.
		Player.Load(0);
		Assert.True(PlayerPrefsX.GetBool("unlock_ducatti"));
	}

	[Fact]
	public void MainMenuOpensCountsOpeningsAndAsksForAnAd() {
		Player.Load(0);
		Assert.Equal(Menu, Player.Listing());
		Assert.Contains("Ad: HeyZap shown", output.ToString());
		// Counting from 2 because the load above was the first opening; seven loads in all bring
		// the RateUs dialog up.
		for (int opening = 2; opening <= 7; opening++) {
			Player.Load(0);
		}
		Assert.Equal(7, PlayerPrefs.GetInt("ratingdialog"));
		Assert.Equal("Scene 0: RateUs, MainMenu", Player.Listing());
		// While RateUs is open, the race button leaves the menu loaded.
		Player.Step("RaceBtnUp");
		Assert.Equal(0, Player.loadedLevel);

		PlayerPrefsX.SetBool("unlock_remove_ads", true);
		output.GetStringBuilder().Clear();
		Player.Load(0);
		Assert.DoesNotContain("HeyZap", output.ToString());
	}

	[Fact]
	public void RaceButtonLoadsSelection() {
		Player.Load(0);
		Player.Step("RaceBtnUp");
		Assert.Equal(Selection(1, "Play"), Player.Listing());
	}

	[Fact]
	public void HelpScreenOpensAndCloses() {
		Player.Load(0);
		Player.Step("HelpBtnUp");
		Assert.Equal("Scene 0: HelpScreen, MainMenu", Player.Listing());
		Player.Step("HideHelpScreen");
		Assert.Equal(Menu, Player.Listing());
	}

	[Fact]
	public void BackKeyAsksToExit() {
		Player.Load(0);
		// "back" holds Escape for one frame; the race button then stays blocked by the exit
		// dialog.
		Steps("back", "RaceBtnUp");
		Assert.Equal("Scene 0: ExitDialog, MainMenu", Player.Listing());
		Steps("NoButtonUp");
		Assert.Equal(Menu, Player.Listing());
		Steps("RaceBtnUp");
		Assert.Equal(1, Player.loadedLevel);

		// "Scene 1" stays absent only if YesButtonUp sets Application.quitting, ending Main's loop
		// before RaceBtnUp is read.
		Console.SetIn(new StringReader("Fly\nback\nYesButtonUp\nNoButtonUp\nRaceBtnUp\n"));
		Player.Main();
		Assert.Contains("No button Fly in this scene", output.ToString());
		Assert.DoesNotContain("Scene 1", output.ToString());
	}

	[Fact]
	public void RatingDialogOpensStoreOrMail() {
		for (int opening = 1; opening <= 7; opening++) {
			Player.Load(0);
		}
		Player.Step("RateUsBtn");
		Assert.Contains("OpenURL: https://play.google.com/store/apps/details?id=com.telretro.deserttrackracing", output.ToString());
		Assert.True(PlayerPrefs.HasKey("RatingDate"));
		Assert.Equal(Menu, Player.Listing());

		// Seven more openings bring the dialog up again for the mail button.
		for (int opening = 1; opening <= 7; opening++) {
			Player.Load(0);
		}
		Player.Step("SendEmail");
		Assert.Contains("OpenURL: mailto:feedback@racing-studio.example?subject=Feeback&body=\n", output.ToString());
		Assert.Equal(Menu, Player.Listing());
		Player.Step("RaceBtnUp");
		Assert.Equal(1, Player.loadedLevel);
	}

	[Fact]
	public void RemoveAdsPurchase() {
		Player.Load(0);
		Player.Step("RemoveAdsUp");
		// purchaseProduct fires purchaseFailedEvent while the product is not in bought.
		Assert.Contains("purchaseFailedEvent", output.ToString());
		Assert.False(PlayerPrefsX.GetBool("unlock_remove_ads"));

		GoogleIAB.bought.Add("unlock_remove_ads");
		Player.Step("RemoveAdsUp");
		Assert.True(PlayerPrefsX.GetBool("unlock_remove_ads"));
		Assert.Contains("Ad: AdMob hidden", output.ToString());
		output.GetStringBuilder().Clear();
		Player.Load(0);
		Player.Step("RaceBtnUp");
		// With ads removed, neither the menu nor the selection load may show or load any ad.
		Assert.DoesNotMatch("Ad: .* (shown|loaded)", output.ToString());
	}

	[Fact]
	public void BoughtProductsAreRestored() {
		Player.Load(0);
		GoogleIAB.bought.AddRange(new[] { "unlock_remove_ads", "unlock_ducatti", "unlock_sportscar" });
		// This load's inventory query restores remove-ads in scene 0, while the cars are restored
		// only once the selection scene loads.
		Player.Load(0);
		Assert.True(PlayerPrefsX.GetBool("unlock_remove_ads"));
		Assert.False(PlayerPrefsX.GetBool("unlock_ducatti"));
		Player.Step("RaceBtnUp");
		Assert.True(PlayerPrefsX.GetBool("unlock_ducatti"));
		Assert.True(PlayerPrefsX.GetBool("unlock_sportscar"));
	}

	[Fact]
	public void SelectionOpensWithCarOneAndAdsInTurn() {
		// The three loads below give one Leadbolt load, then one interstitial load, then one with
		// ads removed. The counter ends at 2, so the last load did not count.
		GameManager.Instance.SelSceneAdsCounter = 0;
		Player.Load(1);
		Assert.Equal(Selection(1, "Play"), Player.Listing());
		Assert.Contains("Ad: AdMob interstitial loaded\nAd: Leadbolt alert shown", output.ToString());
		Assert.DoesNotContain("interstitial shown", output.ToString());

		output.GetStringBuilder().Clear();
		Player.Load(1);
		Assert.Contains("Ad: AdMob interstitial shown", output.ToString());
		Assert.DoesNotContain("Leadbolt", output.ToString());

		PlayerPrefsX.SetBool("unlock_remove_ads", true);
		output.GetStringBuilder().Clear();
		Player.Load(1);
		Assert.DoesNotContain("Ad:", output.ToString());
		Assert.Equal(2, GameManager.Instance.SelSceneAdsCounter);
	}

	[Fact]
	public void BrowsingStopsAtEitherEndAndShowsLocks() {
		PlayerPrefsX.SetBool("unlock_sportscar", true);
		Player.Load(1);
		Steps("FRBtnUp");
		Assert.Equal(Selection(2, Locked), Player.Listing());
		// The second FRBtnUp at car 3 changes nothing, as does the extra BKBtnUp at car 1.
		Steps("FRBtnUp", "FRBtnUp");
		Assert.Equal(Selection(3, "Play"), Player.Listing());
		Steps("BKBtnUp");
		Assert.Equal(Selection(2, Locked), Player.Listing());
		Steps("BKBtnUp", "BKBtnUp");
		Assert.Equal(Selection(1, "Play"), Player.Listing());
	}

	[Fact]
	public void BuyingUnlocksTheShownCar() {
		Player.Load(1);
		Steps("FRBtnUp", "BuyBtnUp");
		Assert.Equal(Selection(2, Locked), Player.Listing());
		Assert.False(PlayerPrefsX.GetBool("unlock_ducatti"));

		// Buying now succeeds for the car on show, which swaps Locked and StoreBtn for Play.
		GoogleIAB.bought.AddRange(new[] { "unlock_ducatti", "unlock_sportscar" });
		Steps("BuyBtnUp");
		Assert.Equal(Selection(2, "Play"), Player.Listing());
		Steps("FRBtnUp", "BuyBtnUp");
		Assert.Equal(Selection(3, "Play"), Player.Listing());
		Assert.True(PlayerPrefsX.GetBool("unlock_sportscar"));
	}

	[Fact]
	public void PlayStoresTheCarAndLoadsTheRace() {
		Player.Load(1);
		Steps("FRBtnUp", "FRBtnUp");
		// Press runs no frame and loads no level, so the progress dialog and selectedCar can be
		// checked before the race loads.
		Player.Press("PlayButtonUp");
		Assert.Contains("ProgressDialog", Player.Listing());
		Assert.Equal(3, GameManager.Instance.selectedCar);
		Steps("CarButtonUp");
		Assert.Equal(2, Player.loadedLevel);
	}

	[Fact]
	public void BackFromSelectionLoadsMainMenu() {
		Player.Load(1);
		Steps("BackBtnUp");
		Assert.Equal(0, Player.loadedLevel);
		Steps("RaceBtnUp", "back");
		Assert.Equal(0, Player.loadedLevel);
	}

	[Fact]
	public void RaceShowsOnlyTheSelectedCarAndCamerasFollowIt() {
		// For each car, the race hides the other two and gives both cameras the shown car's
		// Transform.
		for (int car = 1; car <= 3; car++) {
			GameManager.Instance.selectedCar = car;
			Player.Load(2);
			Assert.Equal("Scene 2: Car_" + car + ", Main_Camera, longCamera, Race", Player.Listing());
			Transform shown = GameObject.Find("Car_" + car).transform;
			Assert.Same(shown, GameObject.Find("Main_Camera").GetComponent<CarCamera>().target);
			Assert.Same(shown, GameObject.Find("longCamera").GetComponent<SmoothFollow>().target);
		}
	}

	[Fact]
	public void ShownCarTurns() {
		Player.Load(1);
		Player.Frame(false);
		Player.Frame(false);
		Assert.Equal(3f, GameObject.Find("Car_1").transform.eulerAngles.y);
		// scene[1] is Car_2, which is inactive; Frame skips its Update, so it never turns.
		Assert.Equal(0f, GameObject.scene[1].transform.eulerAngles.y);
	}

	[Fact]
	public void GetBoolAnswersDefaultOnlyForMissingKey() {
		Assert.True(PlayerPrefsX.GetBool("missing", true));
		PlayerPrefsX.SetBool("stored", false);
		// A stored false wins over the default true.
		Assert.False(PlayerPrefsX.GetBool("stored", true));
	}
}
