using UnityEngine;

/// <summary>
/// The engine's part of building the two screens: the objects that the scripts look up by name,
/// with the scripts attached. No scene files and no art: only what the scripts use.
/// </summary>
public static class Scenes {
	public const float Ground = 830.11f;
	public static readonly string[] Labels = { "money", "Graphics", "FishCnt" };
	public static readonly string[] Overlays = { "sound_off", "vibr_off", "ads_off", "lang_en", "options_eng", "blood_off" };

	/// <summary>
	/// The options screen: its labels, its overlays and Option with its click sound.
	/// </summary>
	public static void Options() {
		foreach (string label in Labels) {
			new GameObject(label).AddComponent<GUIText>();
		}
		foreach (string overlay in Overlays) {
			new GameObject(overlay).AddComponent<GUITexture>();
		}
		Option option = new GameObject("options").AddComponent<Option>();
		option.check = new GameObject("check").AddComponent<AudioSource>();
	}

	/// <summary>
	/// The sea: nine 300 x 300 tiles at the ground, the water and ground2, the diver with
	/// GameSpace4, fish and decor templates parked far outside the spawn window, and the play
	/// screen's Interface.
	/// </summary>
	public static void Sea() {
		for (int i = 1; i <= 9; i++) {
			GameObject tile = Place(i == 1 ? "Plane" : "Plane" + i, 0f, Ground, 0f, "plane1");
			tile.AddComponent<Collider>().size = new Vector3(300f, 0f, 300f);
		}
		Place("water_bottom", 0f, 1000f, 0f, null);
		Place("water_top", 0f, 1010f, 0f, null);
		Place("ground2", 0f, Ground, 0f, null);
		Place("diver", 0f, 900f, 0f, null).AddComponent<GameSpace4>();
		foreach (string fish in new string[] { "fish_a", "fish_b", "fish_c" }) {
			Place(fish, 10000f, 900f, 10000f, "enemy_par");
		}
		Place("rock", 10000f, Ground, 10000f, "dec_par").AddComponent<Renderer>();
		new GameObject("Interface").AddComponent<PlayInterface>();
	}

	static GameObject Place(string name, float x, float y, float z, string tag) {
		GameObject obj = new GameObject(name);
		obj.transform.position = new Vector3(x, y, z);
		obj.tag = tag;
		return obj;
	}
}
