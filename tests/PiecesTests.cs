/*
 * Checks the track pieces that the host builds at fixed x positions, using Race to reach track 1.
 * touch sends OnTriggerEnter both ways between the car and a piece, wait runs 60 frames a second,
 * and Looks parses the look lines.
 */
using UnityEngine;
using Xunit;
using static Game;

public class PiecesTests {
	[Fact]
	public void TheCoinPaysFiveOnceAndGoesASecondLater() {
		// The second touch must pay nothing more, and the coin still stands at 0.9 s but is
		// destroyed by 1 s.
		var output = Race(null, "touch coin", "touch coin", "wait 0.9", "look coin", "wait 0.1", "look coin");
		Assert.Equal(5, PlayerPrefs.GetInt("PlayerCoin"));
		Assert.Contains("coin: at", output);
		Assert.Contains("[destroy] coin\ncoin: destroyed", output.Replace("\r", ""));
	}

	[Fact]
	public void CrumbleGoesTimerDestSecondsAfterTheFirstTouch() {
		// The touch a second later must not restart the countdown: with timer_dest 2, the piece
		// goes between 1.9 and 2 s after the first touch.
		var output = Race(null, "touch crumble", "wait 1", "touch crumble", "wait 0.9", "look crumble", "wait 0.1", "look crumble");
		Assert.Contains("crumble: at", output);
		Assert.Contains("[destroy] crumble\ncrumble: destroyed", output.Replace("\r", ""));
	}

	[Fact]
	public void MovingPiecesMoveAsTheirFieldsSay() {
		var output = Race(null, "look wheel", "wait 0.5", "look wheel", "look mover", "look tilter", "look spinner", "wait 1.48", "look lift",
			"wait 2", "look lift", "touch mover", "touch tilter", "touch spinner", "wait 1", "look spinner", "look tilter", "wait 1", "look mover",
			"look tilter", "wait 2", "look mover");
		// In each look, index 0 is x, 1 is y, 3 is the turn angle and 6 is the axis's z.
		var wheel = Looks(output, "wheel");
		// In 0.5 s, that is 30 frames, speed 2 gives 60 degrees.
		Assert.Equal(30 * 2, wheel[1][3] - wheel[0][3], 0.1);
		var lift = Looks(output, "lift");
		// The lift is expected 2 up after 1.48 s and back at 0 after 2 s more.
		Assert.Equal(2, lift[0][1], 0.05);
		Assert.Equal(0, lift[1][1], 0.05);
		var mover = Looks(output, "mover");
		// After the touch, 4 units at move_speed 2 take 2 s to reach mover_b at 44, and 2 s more
		// return it to 40.
		Assert.Equal(40, mover[0][0]);
		Assert.Equal(44, mover[1][0], 0.3);
		Assert.Equal(40, mover[2][0], 0.5);
		var tilter = Looks(output, "tilter");
		Assert.Equal(0, tilter[0][3]);
		// At 15 degrees a second toward tilter_to, turned 30 about z, the tilter reads 15 after 1
		// s and 30, about +z, after 2 s.
		Assert.Equal(15, tilter[1][3], 0.5);
		Assert.Equal(30, tilter[2][3], 0.1);
		Assert.Equal(1, tilter[2][6]);
		var spinner = Looks(output, "spinner");
		Assert.Equal(0, spinner[0][3]);
		// At 90 degrees a second, the spinner has turned about -z after 1 s.
		Assert.Equal(90, spinner[1][3], 2.0);
		Assert.Equal(-1, spinner[1][6]);
		Assert.True(GameObject.Find("spinner").GetComponent<Rigidbody>().isKinematic);
	}
}
