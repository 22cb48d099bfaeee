// Stand-in for the Unity engine, not the engine itself: the value types and static services that
// the game's scripts call, written from those calls. Screen, input and time are set by the host.
using System;

namespace UnityEngine {
	public struct Vector3 {
		public float x, y, z;

		public Vector3(float x, float y, float z) {
			this.x = x; this.y = y; this.z = z;
		}

		public static Vector3 down { get { return new Vector3(0f, -1f, 0f); } }

		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
	}

	/// <summary>
	/// Only keeps the Euler angles it is given; no rotation maths.
	/// </summary>
	public struct Quaternion {
		public Vector3 eulerAngles;
		public static Quaternion identity { get { return new Quaternion(); } }
	}

	public struct Rect {
		public float x, y, width, height;

		public Rect(float x, float y, float width, float height) {
			this.x = x; this.y = y; this.width = width; this.height = height;
		}
	}

	public struct Color {
		public float r, g, b, a;

		public Color(float r, float g, float b, float a) {
			this.r = r; this.g = g; this.b = b; this.a = a;
		}
	}

	public struct Ray {
		public Vector3 origin, direction;

		public Ray(Vector3 origin, Vector3 direction) {
			this.origin = origin; this.direction = direction;
		}
	}

	public struct RaycastHit {
		public Collider collider;
	}

	public static class Physics {
		/// <summary>
		/// Casts straight down: the nearest collider below the origin whose x and z extent holds it.
		/// </summary>
		public static bool Raycast(Ray ray, out RaycastHit hit) {
			hit = new RaycastHit();
			foreach (GameObject obj in Engine.scene) {
				Collider collider = obj.GetComponent<Collider>();
				if (collider == null) continue;
				Vector3 p = obj.transform.position;
				if (p.y <= ray.origin.y && Math.Abs(ray.origin.x - p.x) <= collider.size.x / 2f
					&& Math.Abs(ray.origin.z - p.z) <= collider.size.z / 2f
					&& (hit.collider == null || p.y > hit.collider.transform.position.y)) {
					hit.collider = collider;
				}
			}
			return hit.collider != null;
		}
	}

	public static class Screen {
		public static int width;
		public static int height;
	}

	public enum KeyCode { Escape }

	public enum SendMessageOptions { DontRequireReceiver }

	public static class Input {
		public static bool GetKeyDown(KeyCode key) {
			return Engine.key == key;
		}
	}

	/// <summary>
	/// The menu, gold and help scenes are not in this project: loading one only records its name.
	/// </summary>
	public static class Application {
		public static string loadedLevelName;

		public static void LoadLevel(string name) {
			loadedLevelName = name;
		}
	}

	public static class GUI {
		public static Color color;

		/// <summary>
		/// True in the frame in which the host clicked inside the rectangle (pixels, origin top left).
		/// </summary>
		public static bool Button(Rect position, string text) {
			float[] click = Engine.click;
			return click != null && click[0] >= position.x && click[0] < position.x + position.width
				&& click[1] >= position.y && click[1] < position.y + position.height;
		}
	}

	public static class Time {
		public static float time;
	}

	public static class Mathf {
		public static float Abs(float f) { return Math.Abs(f); }
		public static float Sqrt(float f) { return (float)Math.Sqrt(f); }
	}

	public static class Random {
		static System.Random generator = new System.Random();

		public static float Range(float min, float max) {
			return min + (float)generator.NextDouble() * (max - min);
		}

		/// <summary>
		/// The maximum is exclusive.
		/// </summary>
		public static int Range(int min, int max) {
			return generator.Next(min, max);
		}
	}
}
