/*
 * Checks a race on the stored track: the clock, the finish payout and record, the crash restart
 * with its interstitial count, and the pause menu. Presets store indexMap, records or the baner
 * count before the first frame. Each test then reads show splits, look lines and PlayerPrefs.
 */
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;
using static Game;

public class RaceTests {
	/// <summary>
	/// Pause shares the sound button's place, and the other three are the pause menu's buttons,
	/// stacked down the middle.
	/// </summary>
	const string Pause = "click 760 30", Resume = "click 400 104", Restart = "click 400 170", Menu = "click 400 237";

	[Fact]
	public void AFinishPaysAndSavesOnceTwoSecondsLater() {
		var output = Race(() => {
			// Track 2 has a stored record of 50 s, so a 10 s finish must replace it.
			PlayerPrefs.SetInt("indexMap", 2);
			PlayerPrefs.SetFloat("recordTime_2", 50);
		}, "look car", "look map2", "look map1", "wait 1", "show", Tap, "wait 10", "touch finish", "wait 1.9", "show", "wait 0.2", "show", "wait 1");
		Assert.Contains("car: at (0.00, 7.60, 0.00)", output);
		Assert.Contains("map2: at", output);
		Assert.Contains("map1: inactive", output);
		// One Box at 8,5 per show, so shows[1] is before the tap, shows[2] 1.9 s after the finish
		// and shows[3] 2.1 s after it.
		var shows = output.Split("Box 8,5 ");
		Assert.Contains("\"Time: 0sec.\"", shows[1]);
		Assert.DoesNotContain("finish_box", shows[2]);
		// The clock counts from the tap, so 10 s of waiting reads 10sec. and earns 3 stars and a
		// prize of 75. That prize is saved once, with a single finish sound.
		Assert.Contains("\"Time: 10sec.\"", shows[3]);
		Assert.Contains("star3", shows[3]);
		Assert.Contains("\"prize : 75$\"", shows[3]);
		Assert.Contains("new_record_box", shows[3]);
		Assert.Equal(75, PlayerPrefs.GetInt("PlayerCoin"));
		Assert.Equal(3, PlayerPrefs.GetInt("result_star_2"));
		Assert.Equal(10f, PlayerPrefs.GetFloat("recordTime_2"));
		Assert.Single(Regex.Matches(output, @"\[sound\] finish"));
	}

	[Fact]
	public void AFirstRaceOnATrackSetsItsRecord() {
		// With no stored record, the first finish shows dashes and stores its 10 s as the record.
		var output = Race(null, Tap, "wait 10", "touch finish", "wait 2.1", "show");
		Assert.Contains("\"Record: -- : --\"", output);
		Assert.Contains("new_record_box", output);
		Assert.Equal(10f, PlayerPrefs.GetFloat("recordTime_1"));
	}

	[Fact]
	public void ACrashRestartsAfterFourSecondsAndEveryFourthLoadsAnInterstitial() {
		// The tap at 3.9 s is too early, and only the tap after 4 s reloads track_1, the second
		// load counted. baner goes from 2 to 3 with no interstitial.
		var output = Race(() => PlayerPrefs.SetInt("baner", 2), "touch ground", "show", "wait 3.9", Tap, "wait 0.1", "show", Tap);
		Assert.Contains("\"Crashed!\"", output);
		Assert.Contains("\"Tap to continue\"", output);
		Assert.Equal(2, Regex.Matches(output, @"\[load\] track_1").Count);
		Assert.DoesNotContain("interstitial", output);
		Assert.Equal(3, PlayerPrefs.GetInt("baner"));
		// A preset baner of 3 rolls over to 0 and loads an interstitial.
		output = Race(() => PlayerPrefs.SetInt("baner", 3), "touch ground", "wait 4", Tap);
		Assert.Contains("[ad] load an interstitial", output);
		Assert.Equal(0, PlayerPrefs.GetInt("baner"));
	}

	[Fact]
	public void PauseFreezesTheClockAndShowsABanner() {
		// The five paused seconds add nothing to the clock, which leaves 1.02.
		var output = Race(null, Tap, "wait 1", Pause, "wait 5", Resume, "show");
		Assert.Contains("[ad] load a Universal_SmartBanner banner at Bottom_Centered\n[ad] show the banner\n[ad] hide the banner", output.Replace("\r", ""));
		Assert.Contains("\"Time: 1.02sec.\"", output);
		Assert.Equal(1, PlayerPrefs.GetInt("baner"));
		// Restart from pause loads an interstitial before reloading, and both Restart and Menu
		// leave timeScale at 1.
		output = Race(null, Pause, Restart);
		Assert.Contains("[ad] load an interstitial\n[load] track_1", output.Replace("\r", ""));
		Assert.Equal(1, Time.timeScale);
		output = Race(null, Pause, Menu);
		Assert.EndsWith("[load] garag", output.Trim());
		Assert.Equal(1, Time.timeScale);
	}
}
