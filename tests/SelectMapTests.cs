/*
 * Checks the track list: paging with Next and Back, the scene Play loads, the stars a locked track
 * needs, and the way back to the garage. Each test starts in the garage and uses Continue with car
 * 0, which costs nothing.
 */
using UnityEngine;
using Xunit;
using static Game;

public class SelectMapTests {
	[Fact]
	public void PagingPicksTheTrackAndPlayLoadsItsScene() {
		// From track 1, Next twice reaches 3 and Back returns to 2, stored as indexMap.
		var output = Play(Continue, Next, Next, Back, PlayTrack);
		Assert.Equal(2, PlayerPrefs.GetInt("indexMap"));
		Assert.Contains("[load] track_1", output);
	}

	[Fact]
	public void TracksAboveTenLoadTrack2() {
		// Eight tracks at 3 stars give 24 stars, and track_2 holds maps 11 to 20, so map1 is not
		// in that scene.
		var output = Play(() => {
			PlayerPrefs.SetInt("indexMap", 11);
			for (int i = 1; i <= 8; i++) PlayerPrefs.SetInt("result_star_" + i, 3);
		}, Continue, PlayTrack, "look map11", "look map1");
		Assert.Contains("[load] track_2", output);
		Assert.Contains("map11: at", output);
		Assert.Contains("map1: destroyed or not in this scene", output);
	}

	[Fact]
	public void ALockedTrackNamesTheStarsItNeedsAndDoesNotLoad() {
		// Track 5 with no stars needs 6, and track 8 with 6 stars still needs 8, so 14 in all.
		var output = Play(() => PlayerPrefs.SetInt("indexMap", 5), Continue, "show", PlayTrack);
		Assert.Contains("\"still need 6 stars\"", output);
		Assert.DoesNotContain("[load] track", output);
		output = Play(() => {
			PlayerPrefs.SetInt("indexMap", 8);
			PlayerPrefs.SetInt("result_star_1", 3);
			PlayerPrefs.SetInt("result_star_2", 3);
		}, Continue, "show");
		Assert.Contains("\"still need 8 stars\"", output);
	}

	[Fact]
	public void TheLastTracksStarsCount() {
		// Stars on track 15 count too: 3 plus 3 gives 6 of 45, which is 15 tracks of 3 stars each,
		// and that opens track 4.
		var output = Play(() => {
			PlayerPrefs.SetInt("indexMap", 4);
			PlayerPrefs.SetInt("result_star_1", 3);
			PlayerPrefs.SetInt("result_star_15", 3);
		}, Continue, "show", PlayTrack);
		Assert.Contains("\"star : 6 / 45\"", output);
		Assert.Contains("[load] track_1", output);
	}

	[Fact]
	public void VehiclesGoesBackToTheGarage() {
		// The Vehicles button at 130,425 loads the garage.
		var output = Play(Continue, "click 130 425");
		Assert.EndsWith("[load] garag", output.Trim());
	}
}
