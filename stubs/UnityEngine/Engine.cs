// Stand-in for the Unity engine, not the engine itself: its frame loop, for the host that plays
// the scene. Not a Unity type.
using System.Collections.Generic;

namespace UnityEngine {
	public static class Engine {
		/// <summary>
		/// The length of a frame that a key press or a click takes, in seconds.
		/// </summary>
		public const float Frame = 1f / 50f;

		internal static List<GameObject> scene = new List<GameObject>();
		internal static List<Object> doomed = new List<Object>();
		internal static KeyCode? key;
		internal static float[] click;
		static HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();

		/// <summary>
		/// Plays one frame: Start on each new MonoBehaviour, then Update and OnGUI on all, then
		/// removes what was destroyed, then moves Time.time on.
		/// </summary>
		public static void Step(float seconds) {
			foreach (MonoBehaviour behaviour in Behaviours()) {
				if (started.Add(behaviour)) behaviour.Call("Start");
			}
			foreach (MonoBehaviour behaviour in Behaviours()) behaviour.Call("Update");
			foreach (MonoBehaviour behaviour in Behaviours()) behaviour.Call("OnGUI");
			foreach (Object obj in doomed) scene.Remove(obj as GameObject);
			doomed.Clear();
			key = null;
			click = null;
			Time.time += seconds;
		}

		public static void Press(KeyCode pressed) {
			key = pressed;
			Step(Frame);
		}

		public static void Click(float x, float y) {
			click = new float[] { x, y };
			Step(Frame);
		}

		/// <summary>
		/// Empties the scene, as loading a level does; time goes on.
		/// </summary>
		public static void Clear() {
			scene.Clear();
			started.Clear();
		}

		static List<MonoBehaviour> Behaviours() {
			List<MonoBehaviour> all = new List<MonoBehaviour>();
			foreach (GameObject obj in scene.ToArray()) {
				foreach (Component component in obj.components) {
					if (component is MonoBehaviour behaviour) all.Add(behaviour);
				}
			}
			return all;
		}
	}
}
