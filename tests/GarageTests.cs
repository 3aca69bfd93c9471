/*
 * Checks the garage screen by clicking the places its buttons hold on the 800 by 480 screen. The
 * tests cover buying a car, wrapping the car choice, the sound switch, the share links and Escape.
 * Each test starts a new run through Play. The preset sets PlayerPrefs before the first frame, and
 * the test then reads PlayerPrefs and the printed lines.
 */
using UnityEngine;
using Xunit;
using static Game;

public class GarageTests {
	/// <summary>
	/// Buy opens the purchase dialog, and Yes and No are its two answers.
	/// </summary>
	const string Buy = "click 400 337", Yes = "click 300 316", No = "click 480 316";

	[Fact]
	public void BuyingASecondCarTakesItsPriceAndLetsItRace() {
		// Next moves to car1, priced 100 in the host, so 120 coins less 100 leaves the 20 asserted
		// below.
		var output = Play(() => PlayerPrefs.SetInt("PlayerCoin", 120), Next, Continue, Buy, Yes, Continue);
		Assert.Equal(1, PlayerPrefs.GetInt("BuyCar_1"));
		Assert.Equal(20, PlayerPrefs.GetInt("PlayerCoin"));
		Assert.Contains("[load] selectMap", output);
	}

	[Fact]
	public void TooFewCoinsBuyNothingAndNoClosesTheDialog() {
		var output = Play(() => PlayerPrefs.SetInt("PlayerCoin", 99), Next, Buy, Yes, "show", No, Continue, "show");
		Assert.Equal(0, PlayerPrefs.GetInt("BuyCar_1"));
		Assert.Equal(99, PlayerPrefs.GetInt("PlayerCoin"));
		// The test relies on one Box at 0,0 per show, so shows[1] is the show with the dialog open
		// and shows[2] the one after No.
		var shows = output.Split("Box 0,0");
		Assert.Contains("Buy car for 100 coins?", shows[1]);
		Assert.DoesNotContain("Buy car for", shows[2]);
		Assert.DoesNotContain("[load]", output);
	}

	[Fact]
	public void AnUnownedStoredCarShowsItsPriceFromTheFirstFrame() {
		var output = Play(() => PlayerPrefs.SetInt("indexCar", 1), "show");
		Assert.Contains("\"Cost 100 coins\"", output);
	}

	[Fact]
	public void SoundOffSilencesTheButtonsOnBothScreens() {
		// With sound off, Next, Back, Continue and Next are silent. The two clicks counted both
		// come after the second Sound, pressed on the track list, turns sound back on.
		var output = Play(Sound, Next, Back, Continue, Next, Sound, Next);
		Assert.Equal(2, output.Split("[sound] click").Length - 1);
		Assert.EndsWith("[sound] click", output.Trim());
	}

	[Fact]
	public void NextAndBackWrapRoundTheCars() {
		// Back from car 0 wraps to index 2, the last of the host's three cars, and Next from 2
		// wraps to 0.
		Play(Back);
		Assert.Equal(2, PlayerPrefs.GetInt("indexCar"));
		Play(() => PlayerPrefs.SetInt("indexCar", 2), Next);
		Assert.Equal(0, PlayerPrefs.GetInt("indexCar"));
	}

	[Fact]
	public void SoundFlipsAndSharesOpenTheirAddresses() {
		// One Sound stores 1 under sound, and two bring it back to 0.
		Play(Sound);
		Assert.Equal(1, PlayerPrefs.GetInt("sound"));
		var output = Play(Sound, Sound, "click 700 30", "click 640 30");
		Assert.Equal(0, PlayerPrefs.GetInt("sound"));
		Assert.Contains("[url] http://vk.com/share.php?url=", output);
		Assert.Contains("[url] http://twitter.com/intent/tweet?text=Conquer+new+heights%2C+avoiding", output);
	}

	[Fact]
	public void EscapeQuits() {
		// Once Escape quits, Run stops reading, so the Continue never runs and the quit line is
		// the only output.
		var output = Play("key Escape", Continue);
		Assert.Equal("[quit]\n", output.Replace("\r", ""));
	}
}
