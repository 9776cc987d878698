/*
 * Load empties the host scene, builds what every mode shares (camera, NGUI panels, car, map,
 * manager), adds the chosen mode's pieces and mode component, and steps one frame so each script's
 * Start runs. Do splits a typed line and hands it to Command. It prints any exception as one error
 * line, then prints each label whose text changed since the last print, as tracked in Shown.
 * Commands act through the car fields and mode that Load sets, so Load must come first.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Object = UnityEngine.Object;

/// <summary>
/// The engine's part: builds a level as its scene would hold it (serialized fields set by
/// reflection, as Unity loads them), starts it, and plays typed commands on it.
/// </summary>
public static class Level
{
	/// <summary>
	/// Names that Load's switch handles; Program accepts only these.
	/// </summary>
	public static readonly string[] Modes = { "pinball", "bowling", "flags", "stunt", "freeroam" };
	/// <summary>
	/// The mode component Load added last; click and info call it.
	/// </summary>
	public static ISinglePlayerGameMode mode;

	private static GameObject _car;
	private static GameObject _carCollider;
	/// <summary>
	/// Last text printed for each label; a label not yet in it counts as empty.
	/// </summary>
	private static readonly Dictionary<UILabel, string> Shown = new Dictionary<UILabel, string>();

	public static void Load(string modeName)
	{
		// Clearing both lets a second Load start from an empty scene at time 0 and print every
		// label with text again.
		Host.Clear();
		Shown.Clear();

		var camera = Make("Main Camera", null, 0, 5, -10, "MainCamera");
		camera.AddComponent<Camera>();
		camera.AddComponent<AudioSource>();

		var ui = Make("UI");
		var inGame = Make("InGame", ui);
		var result = Make("Result", ui);
		// Four popup objects, each a ScorePopup whose labelText is the UILabel on the same object,
		// become PinballModeGUI's bumperValues.
		var popups = Enumerable.Range(0, 4).Select(i => Make("popup", ui)).Select(p => Add<ScorePopup>(p, "labelText", p.AddComponent<UILabel>())).ToArray();
		var gui = Add<PinballModeGUI>(ui, "bumperValues", popups);
		UICamera.mainCamera = Make("UI Camera", ui).AddComponent<Camera>();
		Add<MainUIControler>(ui, "inGamePanel", inGame, "resultPanel", result, "leaderboardButton", Make("LeaderboardButton", result),
			"modeName", Label("mode", inGame), "timeLeft", Label("time", inGame), "score", Label("score", inGame),
			"highScore", Label("high score", inGame), "message", Label("message", inGame), "timeBonus", Label("bonus", inGame),
			"inAirScore", Label("in air", inGame), "resultText", Label("result", result), "pinballGUI", gui);

		// The car root carries VehicleParent and Rigidbody; its collider sits on a grandchild
		// tagged PlayerCar, which Touch and enter use.
		_car = Make("Car", null, 0, 1, 0, "EnemyCar");
		_car.AddComponent<VehicleParent>();
		_car.AddComponent<Rigidbody>();
		_carCollider = Make("Collider", Make("Body", _car, 0, 1, 0), 0, 1, 0, "PlayerCar");
		_carCollider.AddComponent<Collider>();
		var arrow = Make("TargetArrow", _car, 0, 3, 0);
		Add<Renderer>(arrow, "sharedMaterial", Resources.Load<Material>("ArrowMaterial"));
		arrow.AddComponent<TargetArrow>();
		// The arrow starts inactive, so the host skips its Update until something activates it.
		arrow.SetActive(false);

		Make("SaveGameHandler").AddComponent<SaveGameHandler>();
		Add<ControlScript>(Make("ControlScript"), "newVehicle", _car);
		var map = Make("Map");
		var coin = Make("Coin");
		// Out of the scene list, the coin is never updated or found, and serves MapController as a
		// prefab.
		Host.objects.Remove(coin);
		var mapController = Add<MapController>(map, "startPoint", Point(map, 0, 1, 0),
			"flagPoints", new[] { Point(map, 10, 0, 0), Point(map, 0, 0, 20), Point(map, -10, 0, 0), Point(map, 0, 0, -20) },
			"stuntCoinPoints", new[] { Point(map, 0, 5, 10), Point(map, 0, 5, 20), Point(map, 0, 5, 30) }, "coinPrefab", coin);
		Make("Ground", null, 0, -1, 0).AddComponent<Collider>();
		var manager = Make("SinglePlayerManager");
		// Its Start, at the first frame, calls InitialiseMode on the mode component the switch
		// adds to this same object.
		Add<SinglePlayerManager>(manager, "mapController", mapController);

		switch (modeName)
		{
			case "pinball":
				var bumpers = Make("Bumpers");
				for (int i = 0; i < 4; i++)
				{
					// x is -3, 3, -3, 3 and z is 10, 10, 16, 16: a two-by-two grid.
					var bumper = Make("Bumper", bumpers, i % 2 * 6 - 3, 0, 10 + i / 2 * 6, "PinballBumper");
					bumper.AddComponent<Collider>();
					var material = Resources.Load<Material>("BumperDefault");
					Add<Renderer>(bumper, "sharedMaterial", material);
					Add<PinballColliders>(bumper, "defaultMaterial", material, "hitMaterial", Enumerable.Range(1, 5).Select(n => Resources.Load<Material>("BumperHit" + n)).ToArray());
				}
				var resetter = Make("Resetter", bumpers, 0, 0, -5);
				resetter.AddComponent<Collider>();
				resetter.AddComponent<PinballColliders>();
				mode = Add<PinballMode>(manager, "ModeName", "Pinball", "Description", "Bounce off the bumpers: the more hits on one bumper in a turn, the more each is worth. Three turns.");
				break;
			case "bowling":
				var lane = Make("Lane", null, 0, 0, 20);
				// Rows of 1 to 4 pins, ten in all, centred on x 0: row 3 gives x -1.5, -0.5, 0.5,
				// 1.5 at z 23.
				for (int row = 0; row < 4; row++)
					for (int i = 0; i <= row; i++)
						Make("Pin", lane, i - row / 2f, 0, 20 + row);
				// Its Start records these ten children where they stand.
				lane.AddComponent<BowlingController>();
				mode = Add<SoloBowlingMode>(manager, "ModeName", "Bowling", "Description", "Knock the pins down before the time runs out: every pin adds a point and a second.");
				break;
			case "flags":
				var flag = Make("Flag");
				Host.objects.Remove(flag);
				flag.AddComponent<Collider>();
				flag.AddComponent<SoloFlag>();
				mode = Add<SoloFlagMode>(manager, "_flagPrefab", flag, "ModeName", "Flags", "Description", "Drive to each flag before the time runs out: every flag adds 20 seconds.");
				break;
			case "stunt":
				mode = Add<SoloStuntMode>(manager, "ModeName", "Stunt", "Description", "Stay in the air: every second in the air adds to the points and to their multiplier.");
				break;
			case "freeroam":
				var targets = Enumerable.Range(0, 10).Select(i => Make("Target", null, i * 2 - 9, 0, 30, "EnemyCar")).ToArray();
				foreach (var target in targets)
				{
					target.AddComponent<Collider>();
					target.AddComponent<Rigidbody>();
				}
				Add<ShootingRangeMode>(manager, "targets", targets);
				var resetBox = Make("ResetBox", null, 0, 0, 40);
				resetBox.AddComponent<Collider>();
				resetBox.AddComponent<ResetBox>();
				mode = Add<SoloFreeRoam>(manager, "ModeName", "Free Roam", "Description", "Drive where you like, and knock the targets of the shooting range over.");
				break;
		}

		// One frame of 1/30 s: every script's Start, then its first Update.
		Host.Step(Host.FrameTime);
		PrintLabels();
	}

	/// <summary>
	/// Runs one command; an unknown command or name, or a script's error, prints one line.
	/// </summary>
	public static void Do(string line)
	{
		var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0)
			return;
		try
		{
			Command(words);
		}
		catch (Exception e)
		{
			// Bad numbers, missing words, unknown names and exceptions thrown inside scripts all
			// end here; the labels are printed anyway.
			Console.WriteLine("error: " + e.Message);
		}
		PrintLabels();
	}

	/// <summary>
	/// NAME is the first object of that name, active or not; NAME#2 the second.
	/// </summary>
	public static GameObject Find(string name)
	{
		var parts = name.Split('#');
		// Objects out of the scene list are never found. Pin#3 skips two Pins; a number below 1
		// gives the first.
		var found = Host.objects.Where(o => o.name == parts[0]).Skip(parts.Length > 1 ? int.Parse(parts[1]) - 1 : 0).FirstOrDefault();
		if (found == null)
			throw new ArgumentException("no object named " + name);
		return found;
	}

	private static void Command(string[] words)
	{
		switch (words[0])
		{
			case "wait":
				// Rounded to whole frames of 1/30 s: wait 1 runs 30 frames, wait 0.01 none.
				Host.Step(Number(words[1]));
				break;
			case "hit":
				Touch("OnCollisionEnter", Find(words[1]));
				break;
			case "leave":
				Touch("OnCollisionExit", Find(words[1]));
				break;
			case "enter":
				// The trigger gets the Collider of the second named object, or the car's; an
				// inactive receiver ignores the message.
				Find(words[1]).SendMessage("OnTriggerEnter", (words.Length > 2 ? Find(words[2]) : _carCollider).GetComponent<Collider>());
				break;
			case "knock":
				// knock 3 Pin moves the first three Pins one unit along x, past the 0.5 counted as
				// down.
				foreach (var knocked in Host.objects.Where(o => o.name == words[2]).Take(int.Parse(words[1])).ToArray())
					knocked.transform.position += new Vector3(1, 0, 0);
				break;
			case "move":
				Find(words[1]).transform.position = new Vector3(Number(words[2]), Number(words[3]), Number(words[4]));
				break;
			case "click":
				var buttons = new Dictionary<string, Action> { ["retry"] = mode.ModeReset, ["quit"] = mode.ModeQuit, ["finish"] = mode.ModeFinish, ["leaderboard"] = mode.ShowScoreBoard };
				if (!buttons.ContainsKey(words[1]))
					throw new ArgumentException("no button " + words[1] + "; there are retry, quit, finish and leaderboard");
				buttons[words[1]]();
				break;
			case "signin":
				Social.localUser.Authenticate((bool success) => Console.WriteLine("signed in"));
				break;
			case "info":
				Console.WriteLine(mode.GetModeName() + ": " + mode.GetModeDescription() + "\n" + mode.GetModeScore() + (mode.IsActive() ? "\nplaying" : "\nnot playing"));
				break;
			case "where":
				var found = Find(words[1]);
				Console.WriteLine(words[1] + " at " + found.transform.position + (found.activeSelf ? ", active" : ", inactive"));
				break;
			default:
				Console.WriteLine("unknown command: " + words[0] + " (wait, hit, leave, enter, knock, move, click, signin, info, where)");
				break;
		}
	}

	/// <summary>
	/// The car's collider touches the object, or parts from it; the car and the object are both told.
	/// </summary>
	private static void Touch(string message, GameObject other)
	{
		// The car is told of the object, the object of the car's collider; leave Ground and hit
		// Ground lift and land a stunt car.
		_car.SendMessage(message, new Collision { gameObject = other });
		other.SendMessage(message, new Collision { gameObject = _carCollider });
	}

	private static void PrintLabels()
	{
		foreach (var label in Host.objects.Select(o => o.GetComponent<UILabel>()).Where(l => l != null))
		{
			string shown;
			Shown.TryGetValue(label, out shown);
			// A label with no entry reads as empty, so an empty label never prints until it has
			// had text.
			if ((shown ?? "") != label.text)
				Console.WriteLine(label.gameObject.name + ": " + label.text);
			Shown[label] = label.text;
		}
	}

	private static float Number(string word)
	{
		return float.Parse(word, CultureInfo.InvariantCulture);
	}

	private static GameObject Make(string name, GameObject parent = null, float x = 0, float y = 0, float z = 0, string tag = "Untagged")
	{
		// The position is set before the parent, and setting a parent does not move the object, so
		// x, y, z are world coordinates.
		var made = new GameObject(name) { tag = tag };
		made.transform.position = new Vector3(x, y, z);
		if (parent != null)
			made.transform.parent = parent.transform;
		return made;
	}

	private static Transform Point(GameObject map, float x, float y, float z)
	{
		return Make("Point", map, x, y, z).transform;
	}

	private static UILabel Label(string name, GameObject panel)
	{
		return Make(name, panel).AddComponent<UILabel>();
	}

	/// <summary>
	/// Adds the component with its serialized fields, given as name and value pairs.
	/// </summary>
	private static T Add<T>(GameObject target, params object[] fields) where T : Component, new()
	{
		// AddComponent already runs Awake, so Awake sees the fields unset; Start and later see
		// them.
		var component = target.AddComponent<T>();
		for (int i = 0; i < fields.Length; i += 2)
			typeof(T).GetField((string)fields[i], BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(component, fields[i + 1]);
		return component;
	}
}
