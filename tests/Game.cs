using System;
using System.Globalization;
using System.IO;
using System.Text.RegularExpressions;
using UnityEngine;

// The engine's state is static, so tests run one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Runs the host as a new user would: a new run, typed commands, and what it prints.</summary>
static class Game {
	public static string Play(Action preset, params string[] commands) {
		Host.Start();
		if (preset != null) preset();
		var output = new StringWriter();
		var stdout = Console.Out;
		Console.SetOut(output);
		try {
			Host.Run(new StringReader(string.Join("\n", commands)));
		} finally {
			Console.SetOut(stdout);
		}
		return output.ToString();
	}

	public static string Play(params string[] commands) { return Play(null, commands); }

	/// <summary>From the garage to the stored track (1 unless preset), then the commands.</summary>
	public static string Race(Action preset, params string[] commands) { return Play(preset, [Continue, PlayTrack, .. commands]); }

	/// <summary>The numbers of each "look NAME" line: x, y, z, angle and the axis.</summary>
	public static float[][] Looks(string output, string name) {
		var looks = Regex.Matches(output, "^" + name + ": at (.*)$", RegexOptions.Multiline);
		var result = new float[looks.Count][];
		for (int i = 0; i < looks.Count; i++) {
			var numbers = Regex.Matches(looks[i].Groups[1].Value, @"-?\d+\.\d+");
			result[i] = new float[numbers.Count];
			for (int j = 0; j < numbers.Count; j++) result[i][j] = float.Parse(numbers[j].Value, CultureInfo.InvariantCulture);
		}
		return result;
	}

	// Buttons at 800 by 480: Continue in the garage and Play on the track list share a place, and
	// so do next, back and sound on both screens.
	public const string Continue = "click 670 425", PlayTrack = "click 670 425", Next = "click 700 250",
		Back = "click 50 250", Sound = "click 760 30", Tap = "click 400 240";
}
