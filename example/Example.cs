// The host's part, not the game: it loads the scene as Unity's Inspector would, then plays it from
// commands on standard input, one a line, while the stand-in in stubs/ prints what changed.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class Example {
	const string Help = "commands: look TAG [DISTANCE] | hand | dial DIGITS | walk | wait SECONDS";
	const float Frame = 0.02f;
	/// <summary>
	/// Where the eyes start, and where look puts them for an unknown tag: every target sits at y =
	/// 0, so a ray from y = -100 passes 100 units off and hits nothing.
	/// </summary>
	static readonly Vector3 Nowhere = new Vector3(0, -100, 0);
	public static rayCastBala1 ray1;
	public static rayCastBala3 ray3;
	public static rayCastBala6 ray6;
	public static PhotoFallTrig fall;
	static List<GameObject> eyes;
	static Action[] keys;
	static GameObject player;

	// One of the objects on the player's camera, with its own three hand icons.
	static T Eye<T> (int number) where T : MonoBehaviour, new() {
		var eye = new GameObject("eye" + number);
		eye.transform.position = Nowhere;
		eye.AddComponent<AudioSource>();
		eyes.Add(eye);
		var ray = eye.AddComponent<T>();
		// T must declare public fields with these three names, or GetField gives null; each icon
		// is a new object with no collider, so rays never hit it.
		foreach (var icon in new[] { "handXhair", "handUseIt1", "handUseIt2" })
			typeof(T).GetField(icon).SetValue(ray, new GameObject(icon + " of ray " + number));
		return ray;
	}

	/// <summary>
	/// Targets sit on the x axis 10 apart, so a ray aimed at one passes the others far outside the
	/// 0.5 hit radius.
	/// </summary>
	static GameObject Thing (string tag, float x) {
		var thing = new GameObject(tag) { tag = tag };
		thing.transform.position = new Vector3(x, 0, 0);
		thing.AddComponent<Collider>();
		return thing;
	}

	public static void Load () {
		Engine.Load();
		eyes = new List<GameObject>();
		ray1 = Eye<rayCastBala1>(1);
		ray3 = Eye<rayCastBala3>(3);
		ray6 = Eye<rayCastBala6>(6);
		var ray7 = Eye<rayCastBala7>(7);

		var photo = Thing("Photo", 0);
		photo.transform.eulerAngles = new Vector3(0, 0, 15);
		ray1.RP = photo.AddComponent<rotatePhoto>();

		Thing("Torch", 10);
		ray3.HandTorch = new GameObject("HandTorch");

		var panel = new GameObject("PausePanel").AddComponent<PausePanel>();
		panel.DiePanel = new GameObject("DeathScreen");
		panel.DiePanel.SetActive(false);
		Thing("GramoPhone", 20);
		ray6.GramoPhoneMusicTrig = new GameObject("GramoPhoneMusicTrig");
		ray6.DiscRotatongMusicTrig = new GameObject("DiscRotatongMusicTrig");
		ray6.HangingEvil = new GameObject("HangingEvil");
		ray6.HorrorShout = new AudioClip { name = "HorrorShout" };
		ray6.sendDie = panel;
		ray6.waitHiding = new GameObject("EnemyTimer").AddComponent<waitDestroy>();
		ray6.waitHiding.Enemy = Thing("Enemy", 30);
		// While hidden, the enemy is skipped by every raycast until something shows it.
		ray6.waitHiding.Enemy.SetActive(false);

		Thing("Phone", 40);
		player = Thing("Player", 50);
		ray7.Inventory = player.AddComponent<PlayerInventory>();
		ray7.Pad = new GameObject("Keypad");
		ray7.Pad.AddComponent<AudioSource>();
		var call = ray7.Pad.AddComponent<PhoneCallScript>();
		call.sendDie = panel;
		call.GngToDie = new AudioClip { name = "GngToDie" };
		call.buttonclick = new AudioClip { name = "buttonclick" };
		keys = new Action[] { call.zero, call.one, call.two, call.three, call.four, call.five, call.six, call.seven, call.eight, call.nine };

		fall = new GameObject("PhotoFallTrig").AddComponent<PhotoFallTrig>();
		fall.gameObject.AddComponent<AudioSource>();
		fall.PhotoToFall = new GameObject("PhotoToFall");
		fall.GlassBrkSound = new AudioClip { name = "GlassBrkSound" };
		// This first frame runs each Start: rayCastBala7.Start sets Ray7, which Run reads, and
		// hides the keypad before the frame reaches the keypad's call script, so that script is
		// skipped.
		Engine.Step(Frame);
	}

	public static void Run (string line) {
		string[] word = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		// Read before the command, so the key message prints only on the command that gives the
		// key.
		bool hadKey = rayCastBala7.Ray7.Inventory.hasKey;
		switch (word.Length == 0 ? "" : word[0]) {
		case "look":
			var target = GameObject.FindGameObjectWithTag(word[1]);
			Vector3 at = target == null ? Nowhere : target.transform.position;
			// For example, look Torch puts the eyes at (10, 0, -2), facing +z, so the torch is hit
			// 2 units ahead.
			at.z -= word.Length > 2 ? float.Parse(word[2]) : 2;
			foreach (var eye in eyes) eye.transform.position = at;
			Engine.Step(Frame);
			break;
		case "hand":
			Input.held.Add("Hand");
			Engine.Step(Frame);
			Input.held.Remove("Hand");
			// The second frame also clears Hand from Input.before, so the next hand counts as a
			// new press.
			Engine.Step(Frame);
			break;
		case "dial":
			foreach (char digit in word[1]) {
				// Digits do nothing while the keypad is hidden, but each still takes a frame;
				// while the keypad is shown, a non-digit indexes outside keys and stops the
				// command after the digits before it.
				if (rayCastBala7.Ray7.Pad.activeSelf) keys[digit - '0']();
				Engine.Step(Frame);
			}
			break;
		case "walk":
			Engine.Enter(fall.gameObject, player.GetComponent<Collider>());
			Engine.Step(Frame);
			break;
		case "wait":
			// The whole span is one frame, so each coroutine moves on at most once, however long
			// the span is.
			Engine.Step(float.Parse(word[1]));
			break;
		default:
			Console.WriteLine(Help);
			break;
		}
		if (rayCastBala7.Ray7.Inventory.hasKey && !hadKey) Console.WriteLine("the player has the key");
	}

	public static void Main () {
		Load();
		Engine.log = Console.Out;
		Console.WriteLine(Help);
		string line;
		while ((line = Console.ReadLine()) != null) {
			try {
				Run(line);
			} catch (Exception e) when (e is IndexOutOfRangeException || e is FormatException) {
				Console.WriteLine(Help);
			}
		}
	}
}
