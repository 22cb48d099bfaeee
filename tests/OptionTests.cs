using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

// The stand-in's scene and Global are static: the tests take turns.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The options screen, built by the example's Scenes and played by the stand-in's frame loop.
/// Clicks are at the middle of each button on the 1179 x 664 layout.
/// </summary>
public class OptionTests {
	public OptionTests() {
		// xUnit makes a new instance for each test, so every Fact starts from this fresh scene.
		Reset();
		Scenes.Options();
		Engine.Step(Engine.Frame);
	}

	/// <summary>
	/// Empties the scene and the settings, and sets the screen the buttons are drawn for.
	/// </summary>
	internal static void Reset() {
		Engine.Clear();
		// Sets every public field of Global to zero. ChangeType turns the int 0 into 0f for FPS.
		foreach (FieldInfo field in typeof(Global).GetFields()) {
			field.SetValue(null, Convert.ChangeType(0, field.FieldType));
		}
		// Null, so that a LoadLevel call during a test can be seen.
		Application.loadedLevelName = null;
		Screen.width = 1179;
		Screen.height = 664;
	}

	/// <summary>
	/// One frame with a click there; returns what it printed.
	/// </summary>
	static string Click(float x, float y) {
		StringWriter output = new StringWriter();
		TextWriter console = Console.Out;
		// AudioSource.Play writes to the console, so the output is captured and then restored.
		Console.SetOut(output);
		Engine.Click(x, y);
		Console.SetOut(console);
		// Trim drops the line break, so a frame with no sound gives "".
		return output.ToString().Trim();
	}

	static string Settings() {
		// Every Global value in reflection order, used to show that a click changed nothing.
		return string.Join(" ", Array.ConvertAll(typeof(Global).GetFields(), field => field.GetValue(null)));
	}

	static string Text(string label) {
		return GameObject.Find(label).guiText.text;
	}

	static string OverlaysOn() {
		return string.Join(" ", Array.FindAll(Scenes.Overlays, overlay => GameObject.Find(overlay).guiTexture.enabled));
	}

	[Fact]
	public void LabelsAndOverlaysFollowTheSettings() {
		// Rebuilds the scene because the constructor's frame already ran Start. Here the height
		// and MONEY are set before Start.
		Reset();
		Screen.height = 720;
		Global.MONEY = 35;
		Scenes.Options();
		Engine.Step(Engine.Frame);
		// With all settings at zero, Graphics and FishCnt show "auto", FishCnt becomes 2, GunSpeed
		// becomes 1, and only vibr_off is on.
		Assert.Equal("35$", Text("money"));
		Assert.Equal("auto", Text("Graphics"));
		Assert.Equal(2, Global.FishCnt);
		Assert.Equal("auto", Text("FishCnt"));
		Assert.Equal(1, Global.GunSpeed);
		Assert.Equal(48, GameObject.Find("Graphics").guiText.fontSize);
		Assert.Equal(48, GameObject.Find("FishCnt").guiText.fontSize);
		Assert.Equal(60, GameObject.Find("money").guiText.fontSize);
		Assert.Equal("vibr_off", OverlaysOn());

		Global.Graphics = 20;
		Global.FishCnt = 12;
		Global.SFX = 1;
		Global.Vibration = 1;
		Global.GOLD = 1;
		Global.LANGUAGE = 2;
		Global.blood = 1;
		// A plain frame with no rebuild: the labels and overlays follow the changed settings, and
		// a FishCnt of 12 is shown as "10".
		Engine.Step(Engine.Frame);
		Assert.Equal("20", Text("Graphics"));
		Assert.Equal("10", Text("FishCnt"));
		Assert.Equal("sound_off ads_off lang_en options_eng blood_off", OverlaysOn());
	}

	[Fact]
	public void TogglesFlipAndBackWithTheClickSoundOnlyWhileSoundIsOn() {
		Global.LANGUAGE = 1;
		Func<int>[] settings = { () => Global.blood, () => Global.LANGUAGE, () => Global.Vibration };
		float[] xs = { 131f, 320f, 545f };
		// Each toggle in the row at y 169 flips its setting and flips it back on a second click,
		// and each click plays the sound while SFX is 0.
		for (int i = 0; i < settings.Length; i++) {
			int before = settings[i]();
			Assert.Equal("sound check", Click(xs[i], 169f));
			Assert.NotEqual(before, settings[i]());
			Assert.Equal("sound check", Click(xs[i], 169f));
			Assert.Equal(before, settings[i]());
		}

		// The sound button turns SFX to 1 without a sound. The blood toggle still flips, now
		// silently, and turning sound back on plays the sound.
		Assert.Equal("", Click(780f, 169f));
		Assert.Equal(1, Global.SFX);
		Assert.Equal("", Click(131f, 169f));
		Assert.Equal(1, Global.blood);
		Assert.Equal("sound check", Click(780f, 169f));
		Assert.Equal(0, Global.SFX);
	}

	[Fact]
	public void GraphicsAndFishStepWithinTheirBounds() {
		string up = "";
		for (int i = 0; i < 16; i++) {
			Click(1043f, 320f);
			up += Global.Graphics + " ";
		}
		// Graphics goes up by 2 to 10, then by 10, and stops at 100; going down mirrors this and
		// stops at 0.
		Assert.Equal("2 4 6 8 10 20 30 40 50 60 70 80 90 100 100 100 ", up);
		string down = "";
		for (int i = 0; i < 16; i++) {
			Click(657f, 320f);
			down += Global.Graphics + " ";
		}
		Assert.Equal("90 80 70 60 50 40 30 20 10 8 6 4 2 0 0 0 ", down);

		Global.FishCnt = 3;
		Global.GunSpeed = 4;
		// The first click on the lower fish button leaves GunSpeed at 1 and the second leaves
		// FishCnt at 2. From 11, two clicks up stop at 12.
		Click(650f, 435f);
		Assert.Equal(1, Global.GunSpeed);
		Click(650f, 435f);
		Assert.Equal(2, Global.FishCnt);
		Global.FishCnt = 11;
		Click(1042f, 435f);
		Click(1042f, 435f);
		Assert.Equal(12, Global.FishCnt);
	}

	[Fact]
	public void ButtonsAndEscapeLoadTheirLevel() {
		string settings = Settings();
		// A click outside every button plays nothing, loads nothing and changes no setting.
		Assert.Equal("", Click(10f, 10f));
		Assert.Null(Application.loadedLevelName);
		Assert.Equal(settings, Settings());

		// Each row holds the click coordinates for the level name at the same index. Escape loads
		// "menu" without a click.
		float[,] buttons = { { 1018f, 169f }, { 1099f, 67f }, { 1077f, 623f }, { 681f, 67f } };
		string[] levels = { "gold", "help", "menu", "menu" };
		for (int i = 0; i < levels.Length; i++) {
			Application.loadedLevelName = null;
			Assert.Equal("sound check", Click(buttons[i, 0], buttons[i, 1]));
			Assert.Equal(levels[i], Application.loadedLevelName);
		}
		Application.loadedLevelName = null;
		Engine.Press(KeyCode.Escape);
		Assert.Equal("menu", Application.loadedLevelName);
	}
}
