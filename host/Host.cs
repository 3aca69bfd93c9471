// The host: does Unity's part for the game's scripts and no more. It builds each scene in code from
// the objects and public fields that the scripts read, runs 60 frames a second on an 800 by 480
// screen, and takes taps, keys and touches from typed commands, one a line.
using System;
using System.Globalization;
using System.IO;
using UnityEngine;

public static class Host {
	const float Step = 1f / 60;
	const string Usage = "commands: click X Y | key Escape | touch NAME | wait SECONDS | show | look NAME";

	public static void Main() {
		Start();
		Run(Console.In);
	}

	/// <summary>A new run: the screen, empty PlayerPrefs and the first scene, garag.</summary>
	public static void Start() {
		Screen.width = 800;
		Screen.height = 480;
		Engine.buildScene = Build;
		Engine.Start("garag");
	}

	/// <summary>Draws the first frame, then runs commands until the input ends or the game quits.</summary>
	public static void Run(TextReader input) {
		Frame(null, null);
		string line;
		while (!Engine.quit && (line = input.ReadLine()) != null) {
			var word = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			try {
				if (word.Length > 0) Command(word);
			} catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException || e is ArgumentException) {
				Console.WriteLine(Usage);
			}
		}
	}

	static void Command(string[] word) {
		switch (word[0]) {
		case "click":
			Frame(new[] { Number(word[1]), Number(word[2]) }, null);
			break;
		case "key":
			Frame(null, Enum.Parse<KeyCode>(word[1]));
			break;
		case "touch":
			var car = GameObject.Find("car");
			var target = GameObject.Find(word[1]);
			if (car == null || target == null) {
				Console.WriteLine("nothing to touch: " + word[1]);
				break;
			}
			target.SendMessage("OnTriggerEnter", car.GetComponent<Collider>());
			car.SendMessage("OnTriggerEnter", target.GetComponent<Collider>());
			Frame(null, null);
			break;
		case "wait":
			for (int i = (int)Math.Round(Number(word[1]) / Step); i > 0 && !Engine.quit; i--) Frame(null, null);
			break;
		case "show":
			foreach (var c in Engine.controls)
				Console.WriteLine("{0} {1},{2} {3}x{4} \"{5}\" {6}", c.kind, Math.Round(c.rect.x), Math.Round(c.rect.y),
					Math.Round(c.rect.width), Math.Round(c.rect.height), c.text, c.style);
			break;
		case "look":
			Look(word[1]);
			break;
		default:
			Console.WriteLine(Usage);
			break;
		}
	}

	static float Number(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

	/// <summary>One frame; a scene loaded at its end gets its first frame at once, so that show draws it.</summary>
	static void Frame(float[] tap, KeyCode? key) {
		Engine.Frame(Step, tap, key);
		if (Engine.levelLoaded != null) Frame(null, null);
	}

	static void Look(string name) {
		var o = GameObject.Find(name);
		if (o == null) {
			Console.WriteLine(name + ": destroyed or not in this scene");
		} else if (!o.activeSelf) {
			Console.WriteLine(name + ": inactive");
		} else {
			Vector3 p = o.transform.position;
			Quaternion q = o.transform.rotation;
			float sign = q.w < 0 ? -1 : 1;
			double half = Math.Acos(Math.Min(1, sign * q.w)), axis = half == 0 ? 0 : sign / Math.Sin(half);
			Console.WriteLine(string.Format(CultureInfo.InvariantCulture, "{0}: at ({1:F2}, {2:F2}, {3:F2}) turned {4:F1} deg about ({5:F2}, {6:F2}, {7:F2})",
				name, p.x, p.y, p.z, half * 360 / Math.PI, q.x * axis, q.y * axis, q.z * axis));
		}
	}

	static void Build(string scene) {
		if (scene == "garag") {
			var g = new GameObject("garag").AddComponent<garag>();
			g.car = new[] { new GameObject("car0"), new GameObject("car1"), new GameObject("car2") };
			g.priceCar = new[] { 0, 100, 250 };
			g.up = Styles("up", 0, 3);
			g.click = new GameObject("click").AddComponent<AudioSource>();
		} else if (scene == "selectMap") {
			var s = new GameObject("selectMap").AddComponent<selectMap>();
			s.map = Styles("map", 1, 15);
			s.star = Styles("star", 0, 4);
			s.click = new GameObject("click").AddComponent<AudioSource>();
		} else {
			// track_1 holds tracks 1 to 10, track_2 tracks 11 to 20.
			int first = scene == "track_1" ? 1 : 11;
			var race = new GameObject("interfaceRace").AddComponent<interfaceRace>();
			race.map = new GameObject[10];
			for (int i = 0; i < 10; i++) {
				race.map[i] = new GameObject("map" + (first + i));
				race.map[i].SetActive(false);
			}
			race.star = Styles("star", 0, 4);
			var car = Piece("car", 0);
			car.tag = "Player";
			car.AddComponent<CarControllerV2>();
			race.car = car.transform;
			var finish = Piece("finish", 100);
			finish.tag = "Finish";
			race.sound_finish = finish.AddComponent<AudioSource>();
			Piece("ground", 0).tag = "Ground";

			var coin = Piece("coin", 10).AddComponent<add_money>();
			coin.sound_money = coin.gameObject.AddComponent<AudioSource>();
			Piece("crumble", 20).AddComponent<destroy_platfom>().timer_dest = 2;
			var lift = Piece("lift", 30).AddComponent<movePointTrack>();
			lift.speedMovePoint = 10;
			lift.timeMovePoint = 2;
			var mover = Piece("mover", 40).AddComponent<move_platform2>();
			mover.move_speed = 2;
			mover.point_move_1 = Piece("mover_a", 40);
			mover.point_move_2 = Piece("mover_b", 44);
			Piece("wheel", 50).AddComponent<rotate_wheel>().speed = 2;
			var tilter = Piece("tilter", 60).AddComponent<rotation_platform>();
			tilter.platform = tilter.transform;
			tilter.point_ratatoin = Piece("tilter_to", 60).transform;
			tilter.point_ratatoin.Rotate(0, 0, 30);
			tilter.speed_rotation = 15;
			var spinner = Piece("spinner", 70);
			spinner.AddComponent<Rigidbody>();
			var spin = spinner.AddComponent<rotation_platform2>();
			spin.static_rot = true;
			spin.speed_rotation = 90;
		}
	}

	/// <summary>An object of the track at x, with a trigger collider.</summary>
	static GameObject Piece(string name, float x) {
		var o = new GameObject(name);
		o.transform.position = new Vector3(x, 0, 0);
		o.AddComponent<Collider>();
		return o;
	}

	static GUIStyle[] Styles(string name, int first, int count) {
		var styles = new GUIStyle[count];
		for (int i = 0; i < count; i++) styles[i] = new GUIStyle { name = name + (first + i) };
		return styles;
	}
}
