// Stand-in for the Unity engine, not the engine itself: the scene's objects and components,
// written from what the game's scripts call. Objects live in memory; nothing is drawn.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		public virtual string name { get; set; }

		/// <summary>
		/// A copy of a GameObject, with its tag, its scale and a copy of each other component.
		/// </summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			GameObject source = (GameObject)original;
			GameObject copy = new GameObject(source.name);
			copy.tag = source.tag;
			copy.transform.position = position;
			copy.transform.eulerAngles = rotation.eulerAngles;
			copy.transform.localScale = source.transform.localScale;
			foreach (Component component in source.components) {
				if (!(component is Transform)) {
					component.CopyTo(copy);
				}
			}
			return copy;
		}

		/// <summary>
		/// The object leaves the scene at the end of the frame; until then it is still found.
		/// </summary>
		public static void Destroy(Object obj) {
			Engine.doomed.Add(obj);
		}

		public static Object[] FindObjectsOfType(Type type) {
			List<Object> found = new List<Object>();
			foreach (GameObject obj in Engine.scene) {
				if (type.IsInstanceOfType(obj)) found.Add(obj);
				foreach (Component component in obj.components) {
					if (type.IsInstanceOfType(component)) found.Add(component);
				}
			}
			Array result = Array.CreateInstance(type, found.Count);
			Array.Copy(found.ToArray(), result, found.Count);
			return (Object[])result;
		}
	}

	public class GameObject : Object {
		public string tag;
		public Transform transform;
		internal List<Component> components = new List<Component>();

		public GameObject(string name) {
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.scene.Add(this);
		}

		public GUIText guiText { get { return GetComponent<GUIText>(); } }
		public GUITexture guiTexture { get { return GetComponent<GUITexture>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }

		public T AddComponent<T>() where T : Component, new() {
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() where T : Component {
			foreach (Component component in components) {
				if (component is T found) return found;
			}
			return null;
		}

		public static GameObject Find(string name) {
			return Engine.scene.Find(obj => obj.name == name);
		}

		public static GameObject[] FindGameObjectsWithTag(string tag) {
			return Engine.scene.FindAll(obj => obj.tag == tag).ToArray();
		}

		/// <summary>
		/// Calls the method, whatever its access, on each MonoBehaviour of this object that has it.
		/// </summary>
		public void SendMessage(string methodName, SendMessageOptions options) {
			foreach (Component component in components.ToArray()) {
				if (component is MonoBehaviour behaviour) behaviour.Call(methodName);
			}
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }

		internal void CopyTo(GameObject owner) {
			Component copy = (Component)MemberwiseClone();
			copy.gameObject = owner;
			owner.components.Add(copy);
		}
	}

	public class Transform : Component {
		public Vector3 position;
		public Vector3 localScale = new Vector3(1f, 1f, 1f);
		public Vector3 eulerAngles;
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal void Call(string methodName) {
			MethodInfo method = GetType().GetMethod(methodName,
				BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
			if (method != null) method.Invoke(this, BindingFlags.DoNotWrapExceptions, null, null, null);
		}
	}

	public class GUIText : Behaviour {
		public string text;
		public int fontSize;
	}

	public class GUITexture : Behaviour {
		public Rect pixelInset;
	}

	public class Renderer : Behaviour {
	}

	/// <summary>
	/// A box around the object's position; the ray cast tests its x and z extent.
	/// </summary>
	public class Collider : Component {
		public Vector3 size;
	}

	/// <summary>
	/// A sound device is not rebuilt: playing prints one line.
	/// </summary>
	public class AudioSource : Behaviour {
		public void Play() {
			Console.WriteLine("sound " + name);
		}
	}
}
