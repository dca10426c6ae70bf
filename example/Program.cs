/*
 * Drives the game from typed commands. Main hands Levels.Make to PlayerLoop so that loading a
 * level builds its objects, loads level 0, and then reads standard input line by line until it
 * ends. Every command runs whole frames through PlayerLoop, so time passes only when a command
 * asks for it. Blank lines are skipped, and wrong word counts, unknown keys and unparsable numbers
 * print an unknown command line.
 */
using System;
using System.Globalization;
using System.IO;
using UnityEngine;

// The Unity player's part: makes level 0, runs the frames and passes on the player's typed commands:
// wait S, tap NAME, drag NAME X Y, key Escape, show NAME.
public static class Program {

	public static void Main () {
		PlayerLoop.makeLevel = Levels.Make;
		PlayerLoop.Load (0);
		Run (Console.In);
	}

	public static void Run (TextReader input) {
		for (string line = input.ReadLine (); line != null; line = input.ReadLine ()) {
			string[] word = line.Split (new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
			try {
				if (word.Length == 2 && word[0] == "wait") {
					Wait (Number (word[1]));
				} else if (word.Length == 2 && word[0] == "tap") {
					Drag (word[1], null);
				} else if (word.Length == 4 && word[0] == "drag") {
					Drag (word[1], new Vector3 (Number (word[2]), Number (word[3])));
				} else if (word.Length == 2 && word[0] == "key" && Enum.IsDefined (typeof (KeyCode), word[1])) {
					// The key is down for exactly one frame, then cleared so that later frames
					// don't see it.
					Input.keys.Add (Enum.Parse<KeyCode> (word[1]));
					PlayerLoop.Frame ();
					Input.keys.Clear ();
				} else if (word.Length == 2 && word[0] == "show") {
					Show (word[1]);
				} else if (word.Length > 0) {
					Console.WriteLine ("unknown command: " + line);
				}
			} catch (FormatException) {
				Console.WriteLine ("unknown command: " + line);
			}
		}
	}

	static void Wait (float seconds) {
		// The frame count is rounded to whole frames: at 30 frames per second, wait 0.5 runs 15
		// frames.
		for (int i = 0; i < Math.Round (seconds * PlayerLoop.framesPerSecond); i++) {
			PlayerLoop.Frame ();
		}
	}

	// Presses on the object, moves the mouse to the point over a few frames, if one is given, and releases.
	static void Drag (string name, Vector3? point) {
		GameObject obj = Found (name);
		if (obj == null) {
			return;
		}
		if (obj.GetComponent<BoxCollider> () == null) {
			Console.WriteLine (name + " has no BoxCollider to touch");
			return;
		}
		// A drag moves the mouse from here in six equal steps, one per frame, so a drag from (0,
		// 0) to (6, 0) passes x 1, 2 and so on up to 6 before the release.
		Vector3 start = obj.transform.position;
		Input.mousePosition = start;
		PlayerLoop.Press (obj);
		PlayerLoop.Frame ();
		for (int i = 1; point != null && i <= 6; i++) {
			Input.mousePosition = start + (point.Value - start) * (i / 6f);
			PlayerLoop.Frame ();
		}
		PlayerLoop.Release ();
		PlayerLoop.Frame ();
	}

	static void Show (string name) {
		GameObject obj = Found (name);
		if (obj == null) {
			return;
		}
		Transform t = obj.transform;
		Vector3 angles = t.localRotation.eulerAngles;
		string line = name + " at (" + F (t.position.x) + ", " + F (t.position.y) + ") scale (" + F (t.localScale.x) + ", " + F (t.localScale.y)
			+ ") rotation (" + F (angles.x) + ", " + F (angles.y) + ", " + F (angles.z) + ")";
		tk2dSprite sprite = obj.GetComponent<tk2dSprite> ();
		if (sprite != null) {
			// A sprite id beyond the collection's names falls back to the object's name.
			string spriteName = sprite.spriteId < sprite.Collection.spriteNames.Count ? sprite.Collection.spriteNames[sprite.spriteId] : name;
			line += " alpha " + F (sprite.color.a) + " sprite " + spriteName + " order " + sprite.SortingOrder;
		}
		Console.WriteLine (line);
	}

	// The object named, or null with a line saying that it isn't there.
	static GameObject Found (string name) {
		GameObject obj = GameObject.Find (name);
		if (obj == null) {
			Console.WriteLine ("no " + name + " here");
		}
		return obj;
	}

	static float Number (string text) {
		// Invariant culture makes 1.5 parse the same way in any locale; bad text throws
		// FormatException, which Run reports.
		return float.Parse (text, CultureInfo.InvariantCulture);
	}

	static string F (float value) {
		// Prints up to two decimals with no trailing zeros, so 2.248501 prints as 2.25 and 3
		// prints as 3.
		return value.ToString ("0.##", CultureInfo.InvariantCulture);
	}
}
