/*
 * xUnit tests of the sea and play screen. Each test builds them with Scenes after chosen FPS,
 * Graphics and FishCnt values, then plays frames while the diver is moved by hand. Fish and decor
 * copies are tagged Enemy and decor; the templates they come from, tagged enemy_par and dec_par,
 * wait at x and z 10000. Because spawning is random, the tests check ranges and presence: copies
 * stay in a window around the diver, the nine tiles are laid out again around Plane, and ground2
 * and the water follow the diver. Other tests cover decor being hidden just under the water, the
 * Interface scale and the resume broadcast.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// The sea and the play screen, built by the example's Scenes and played by the stand-in's frame
/// loop. Spawning is random: the tests check bounds and presence, and use high settings where
/// objects must land in a thin strip.
/// </summary>
public class SeaTests {
	/// <summary>
	/// The highest fish height the tests accept: 830.11 + 20 + (1000 − 830.11) × 0.7 ≈ 969.03,
	/// which is 70% of the way from 20 above the ground up to water_bottom.
	/// </summary>
	const float FishCap = Scenes.Ground + 20f + (1000f - Scenes.Ground) * 0.7f;

	static Transform Diver {
		get { return GameObject.Find("diver").transform; }
	}

	static void Sea(float fps, int graphics, int fishCnt) {
		// Reset zeroes every Global value first, so only the three given values are set. The frame
		// that follows runs Start.
		OptionTests.Reset();
		Global.FPS = fps;
		Global.Graphics = graphics;
		Global.FishCnt = fishCnt;
		Scenes.Sea();
		Engine.Step(Engine.Frame);
	}

	static void Wait(float seconds) {
		// Frames of 0.02 s until the sum reaches the given time. Float sums can add one frame, so
		// Wait(1f) plays about 50.
		for (float t = 0f; t < seconds; t += Engine.Frame) Engine.Step(Engine.Frame);
	}

	static GameObject[] Copies() {
		// Only the copies; templates carry other tags.
		return GameObject.FindGameObjectsWithTag("Enemy").Concat(GameObject.FindGameObjectsWithTag("decor")).ToArray();
	}

	/// <summary>
	/// The eight neighbours lie one tile width apart around Plane.
	/// </summary>
	static void AssertTilesAroundPlane() {
		Vector3 centre = GameObject.Find("Plane").transform.position;
		// Offsets for Plane2 to Plane9 in order: (+300, 0), (+300, +300), (0, +300) and on around
		// the centre. The y value must match Plane's.
		float[] dx = { 300f, 300f, 0f, -300f, -300f, -300f, 0f, 300f };
		float[] dz = { 0f, 300f, 300f, 300f, 0f, -300f, -300f, -300f };
		for (int i = 0; i < 8; i++) {
			Vector3 tile = GameObject.Find("Plane" + (i + 2)).transform.position;
			Assert.Equal((centre.x + dx[i], centre.y, centre.z + dz[i]), (tile.x, tile.y, tile.z));
		}
	}

	[Fact]
	public void PresetsComeFromTheFrameRateWhenNoneAreStored() {
		// With Graphics and FishCnt at 0, FPS 20 gives (2, 2), 4 gives (10, 3) and 0.01 gives
		// (100, 5). Values that are already set stay as they are.
		float[] fps = { 20f, 4f, 0.01f };
		int[] graphics = { 2, 10, 100 };
		int[] fishCnt = { 2, 3, 5 };
		for (int i = 0; i < fps.Length; i++) {
			Sea(fps[i], 0, 0);
			Assert.Equal((graphics[i], fishCnt[i]), (Global.Graphics, Global.FishCnt));
		}
		Sea(0.01f, 40, 7);
		Assert.Equal((40, 7), (Global.Graphics, Global.FishCnt));
	}

	[Fact]
	public void FirstFillPutsCopiesInTheWindowAndLaysTheTiles() {
		Sea(20f, 100, 12);
		GameObject[] fish = GameObject.FindGameObjectsWithTag("Enemy");
		GameObject[] decor = GameObject.FindGameObjectsWithTag("decor");
		// Up to three templates times FishCnt fish and up to Graphics decor, all within 400 of the
		// origin in x and z.
		Assert.InRange(fish.Length, 1, 3 * 12);
		Assert.InRange(decor.Length, 1, 100);
		foreach (GameObject copy in Copies()) {
			Assert.InRange(copy.transform.position.x, -400f, 400f);
			Assert.InRange(copy.transform.position.z, -400f, 400f);
		}
		foreach (GameObject copy in fish) Assert.InRange(copy.transform.position.y, Scenes.Ground + 20f, FishCap);
		foreach (GameObject copy in decor) Assert.Equal(Scenes.Ground, copy.transform.position.y);
		Assert.Equal(3, GameObject.FindGameObjectsWithTag("enemy_par").Length);
		Assert.Single(GameObject.FindGameObjectsWithTag("dec_par"));
		AssertTilesAroundPlane();
	}

	[Fact]
	public void CrossingIntoANeighbourTileMakesItTheCentre() {
		Sea(20f, 2, 2);
		GameObject east = GameObject.Find("Plane2");
		// x 160 is past the 150 half-width of Plane at the origin. After one frame the old Plane2
		// at x 300 is named Plane and the rest are laid out around it.
		Diver.position = new Vector3(160f, 900f, -20f);
		Engine.Step(Engine.Frame);
		Assert.Equal("Plane", east.name);
		Assert.Equal(300f, east.transform.position.x);
		AssertTilesAroundPlane();
	}

	[Fact]
	public void SwimmingPastTheEdgeStreamsCopiesAndMovesGroundAndWater() {
		Sea(20f, 100, 12);
		Wait(1f);
		Diver.position = new Vector3(200f, 900f, 0f);
		Engine.Step(Engine.Frame);
		// After a second of settling, moving to x 200 removes copies below x −200 and none reach
		// past 400 yet. Two templates remain, ground2 follows the diver, and water_top stays at 0.
		Assert.DoesNotContain(Copies(), copy => copy.transform.position.x < 600f - 800f);
		Assert.DoesNotContain(Copies(), copy => copy.transform.position.x > 400f);
		Assert.Equal(2, GameObject.FindGameObjectsWithTag("enemy_par").Length);
		Assert.Equal(200f, GameObject.Find("ground2").transform.position.x);
		Assert.Equal(0f, GameObject.Find("water_top").transform.position.x);

		Wait(0.7f);
		// Over the next 0.7 s, decor fills the new strip past x 400.
		Assert.Contains(GameObject.FindGameObjectsWithTag("decor"), copy => copy.transform.position.x > 400f);

		Diver.position = new Vector3(1200f, 900f, 0f);
		Engine.Step(Engine.Frame);
		// A jump to x 1200 brings both water planes along.
		Assert.Equal(1200f, GameObject.Find("water_top").transform.position.x);
		Assert.Equal(1200f, GameObject.Find("water_bottom").transform.position.x);
	}

	[Fact]
	public void SlowFramesStillStreamTheNewStrip() {
		Sea(20f, 100, 12);
		Wait(1f);
		Diver.position = new Vector3(200f, 900f, 0f);
		// Only three frames, but they move Time.time on by 1.2 s.
		for (int i = 0; i < 3; i++) Engine.Step(0.4f);
		Assert.Contains(GameObject.FindGameObjectsWithTag("decor"), copy => copy.transform.position.x > 400f);
	}

	[Fact]
	public void DecorIsHiddenNearTheWaterUndersideOnly() {
		Sea(20f, 100, 12);
		// Decor is hidden at y 998, two below water_bottom at 1000, and shown again at y 997.
		Diver.position = new Vector3(0f, 998f, 0f);
		Engine.Step(Engine.Frame);
		Assert.All(GameObject.FindGameObjectsWithTag("decor"), copy => Assert.False(copy.renderer.enabled));
		Diver.position = new Vector3(0f, 997f, 0f);
		Engine.Step(Engine.Frame);
		Assert.All(GameObject.FindGameObjectsWithTag("decor"), copy => Assert.True(copy.renderer.enabled));
	}

	class Listener : MonoBehaviour {
		public int resumed;
		/// <summary>
		/// Private on purpose: Call also finds non-public methods by reflection.
		/// </summary>
		void OnResumeGame() { resumed++; }
	}

	[Fact]
	public void PlayScreenScalesToTheWidthAndBroadcastsResume() {
		OptionTests.Reset();
		Screen.width = 1600;
		Scenes.Sea();
		// The listener sits on another object, and SendMessage reaches only the Interface's own
		// components. A count of 1 therefore means PlayInterface passed the resume on to it.
		Listener listener = new GameObject("listener").AddComponent<Listener>();
		Engine.Step(Engine.Frame);
		Assert.Equal(2.0, GameObject.Find("Interface").GetComponent<PlayInterface>().scale);
		GameObject.Find("Interface").SendMessage("OnResume", SendMessageOptions.DontRequireReceiver);
		Assert.Equal(1, listener.resumed);
	}
}
