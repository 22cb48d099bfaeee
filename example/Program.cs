using System;
using System.Globalization;
using UnityEngine;

/// <summary>
/// The start: does the engine's part for the options screen and the sea, and plays them from
/// commands typed one a line on standard input.
/// </summary>
public static class Program {
	const string Usage = "usage: options [W H] | world [FPS] | click X Y | key Escape | swim DX DY DZ SECONDS | wait SECONDS | resume | show";

	public static void Main() {
		// Parsing and printing then use a dot for decimals, so "0.5" parses and positions print
		// alike on any machine locale.
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		Screen.width = 1179;
		Screen.height = 664;
		// Holds the last level name seen, so that the check after each command prints only on a
		// change.
		string level = Application.loadedLevelName;
		string line;
		while ((line = Console.ReadLine()) != null) {
			// Runs of spaces give no empty words. A blank line gives no words and falls through to
			// the usage line.
			string[] a = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			try {
				switch (a.Length == 0 ? "" : a[0]) {
				case "options":
					Engine.Clear();
					// Width and height are read only when both are given; "options 800" keeps both
					// defaults.
					Screen.width = a.Length > 2 ? int.Parse(a[1]) : 1179;
					Screen.height = a.Length > 2 ? int.Parse(a[2]) : 664;
					// Setting level together with the name keeps the rebuild itself from being
					// reported. A level that a script loads during the first frame is still
					// reported.
					level = Application.loadedLevelName = a[0];
					Scenes.Options();
					Engine.Step(Engine.Frame);
					break;
				case "world":
					Engine.Clear();
					// FPS is set before the scene's first frame runs Start. If the argument is
					// left out, the value from earlier stays.
					if (a.Length > 1) Global.FPS = float.Parse(a[1]);
					level = Application.loadedLevelName = a[0];
					Scenes.Sea();
					Engine.Step(Engine.Frame);
					break;
				case "click":
					Engine.Click(float.Parse(a[1]), float.Parse(a[2]));
					break;
				case "key":
					Engine.Press(Enum.Parse<KeyCode>(a[1]));
					break;
				case "swim":
					GameObject diver = GameObject.Find("diver");
					if (diver == null) {
						Console.WriteLine("no diver here: type world first");
						break;
					}
					int frames = Frames(float.Parse(a[4]));
					// Splits the move evenly over the frames. "swim 10 0 0 1" gives 50 frames of
					// (0.2, 0, 0), and each frame sees the diver's new position.
					Vector3 step = new Vector3(float.Parse(a[1]), float.Parse(a[2]), float.Parse(a[3])) * (1f / frames);
					for (int i = 0; i < frames; i++) {
						diver.transform.position += step;
						Engine.Step(Engine.Frame);
					}
					break;
				case "wait":
					// "wait 0.5" plays 25 frames; "wait 0" still plays one.
					for (int i = Frames(float.Parse(a[1])); i > 0; i--) Engine.Step(Engine.Frame);
					break;
				case "resume":
					// Does nothing until a screen with an Interface exists.
					GameObject.Find("Interface")?.SendMessage("OnResume", SendMessageOptions.DontRequireReceiver);
					break;
				case "show":
					Show();
					break;
				default:
					Console.WriteLine(Usage);
					break;
				}
			} catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException || e is ArgumentException) {
				// Covers a missing argument, a number that does not parse and an unknown key name.
				// Any other exception ends the loop.
				Console.WriteLine(Usage);
			}
			// Notices a LoadLevel call, for example after "key Escape".
			if (Application.loadedLevelName != level) {
				level = Application.loadedLevelName;
				Console.WriteLine("level " + level);
			}
		}
	}

	static int Frames(float seconds) {
		// Seconds divided by the 0.02 s frame and rounded, with a minimum of 1.
		return Math.Max(1, (int)Math.Round(seconds / Engine.Frame));
	}

	static void Show() {
		// "money" exists only on the options screen and "diver" only in the sea. With neither
		// present, nothing is printed.
		if (GameObject.Find("money") != null) {
			Console.WriteLine(string.Join("  ", Array.ConvertAll(Scenes.Labels, label => label + " " + GameObject.Find(label).guiText.text)));
			Console.Write("overlays on:");
			foreach (string overlay in Scenes.Overlays) {
				if (GameObject.Find(overlay).guiTexture.enabled) Console.Write(" " + overlay);
			}
			Console.WriteLine();
		} else if (GameObject.Find("diver") != null) {
			GameObject[] decor = GameObject.FindGameObjectsWithTag("decor");
			int shown = Array.FindAll(decor, obj => obj.renderer.enabled).Length;
			Console.WriteLine("diver " + At("diver") + "  Plane " + At("Plane"));
			Console.WriteLine("fish " + GameObject.FindGameObjectsWithTag("Enemy").Length + "  decor " + decor.Length + " (" + shown + " shown)");
			Console.Write("fish templates:");
			foreach (GameObject fish in GameObject.FindGameObjectsWithTag("enemy_par")) Console.Write(" " + fish.name);
			Console.WriteLine("\nwater_top " + At("water_top") + "  water_bottom " + At("water_bottom") + "  ground2 " + At("ground2"));
			Console.WriteLine("Graphics " + Global.Graphics + "  FishCnt " + Global.FishCnt
				+ "  scale " + GameObject.Find("Interface").GetComponent<PlayInterface>().scale);
		}
	}

	static string At(string name) {
		Vector3 p = GameObject.Find(name).transform.position;
		// Prints up to two decimals, for example (0, 830.11, 0).
		return string.Format("({0:0.##}, {1:0.##}, {2:0.##})", p.x, p.y, p.z);
	}
}
