// A stand-in for the Unity engine, not Unity itself: the objects of a scene and their components,
// with only the members that the game's scripts and the host call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public class Object {
		public string name;

		/// <summary>Clones a GameObject and its components, active, into the loaded scene.</summary>
		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation) {
			var source = (GameObject)original;
			// Unity gives the copy the original's active state; here the GameObject constructor
			// makes every copy active and adds it to the scene, even when the original was kept
			// out of it.
			var copy = new GameObject (source.name + "(Clone)") { tag = source.tag };
			foreach (var component in source.components.Skip (1)) {
				var clone = (Component)component.MemberwiseClone ();
				clone.gameObject = copy;
				copy.components.Add (clone);
			}
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return copy;
		}

		/// <summary>The object leaves the scene at the end of the frame.</summary>
		public static void Destroy (Object obj) {
			// Unity's Destroy also accepts a component and removes only that component; this stub
			// casts to GameObject, so a component argument throws.
			Engine.destroyed.Add ((GameObject)obj);
		}
	}

	public sealed class GameObject : Object {
		public string tag = "Untagged";
		public bool activeSelf { get; private set; }
		public Transform transform { get; private set; }
		internal readonly List<Component> components = new List<Component> ();

		/// <summary>A new object stands in the loaded scene, active.</summary>
		public GameObject (string name) {
			this.name = name;
			activeSelf = true;
			transform = AddComponent<Transform> ();
			Engine.objects.Add (this);
		}

		public void SetActive (bool value) {
			activeSelf = value;
		}

		public static GameObject Find (string name) {
			return Engine.objects.FirstOrDefault (o => o.activeSelf && o.name == name);
		}

		public T AddComponent<T> () where T : Component, new () {
			var component = new T { gameObject = this };
			components.Add (component);
			return component;
		}

		public T GetComponent<T> () where T : Component {
			return GetComponents<T> ().FirstOrDefault ();
		}

		public T[] GetComponents<T> () where T : Component {
			return components.OfType<T> ().ToArray ();
		}

		public Renderer renderer { get { return GetComponent<Renderer> (); } }
		public AudioSource audio { get { return GetComponent<AudioSource> (); } }
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public Renderer renderer { get { return gameObject.renderer; } }
		public Rigidbody2D rigidbody2D { get { return gameObject.GetComponent<Rigidbody2D> (); } }
	}

	public class MonoBehaviour : Component {
		internal bool started;

		/// <summary>Runs the routine up to its first yield; the frames run the rest.</summary>
		public Coroutine StartCoroutine (IEnumerator routine) {
			var coroutine = new Coroutine { owner = this, routine = routine };
			Engine.coroutines.Add (coroutine);
			coroutine.Next ();
			return coroutine;
		}

		public void StopCoroutine (Coroutine routine) {
			Engine.coroutines.Remove (routine);
		}
	}

	public sealed class Coroutine {
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal float wait;

		internal void Next () {
			if (!routine.MoveNext ())
				Engine.coroutines.Remove (this);
			else
				wait = routine.Current is WaitForSeconds w ? w.seconds : 0f;
		}
	}

	public sealed class WaitForSeconds {
		internal readonly float seconds;

		public WaitForSeconds (float seconds) {
			this.seconds = seconds;
		}
	}

	public class Transform : Component {
		public Vector3 position;
		public Quaternion rotation;
	}

	public class RectTransform : Transform {
		public Vector2 offsetMax;
	}

	public class Renderer : Component {
		public bool enabled = true;
		public Bounds bounds;
	}

	public class AudioSource : Component {
		public void Play () {
			Console.WriteLine ("sound: {0} (volume {1})", gameObject.name, AudioListener.volume);
		}
	}

	public static class AudioListener {
		public static float volume = 1f;
	}

	/// <summary>An orthographic camera.</summary>
	public class Camera : Component {
		public float orthographicSize = 5f;

		public static Camera main {
			// Unity returns the first enabled camera tagged MainCamera; this stub takes the first
			// camera on any active object, whatever its tag.
			get { return Engine.Active<Camera> ().FirstOrDefault (); }
		}

		public Vector3 ScreenToWorldPoint (Vector3 position) {
			float halfHeight = orthographicSize, halfWidth = halfHeight * Screen.width / Screen.height;
			Vector3 centre = transform.position;
			return new Vector3 (centre.x + (position.x / Screen.width * 2f - 1f) * halfWidth,
				centre.y + (position.y / Screen.height * 2f - 1f) * halfHeight, centre.z + position.z);
		}
	}

	/// <summary>A box collider, centred on its object; every collider here is a trigger.</summary>
	public class Collider2D : Component {
		public Vector2 size;
	}

	public class Rigidbody2D : Component {
		public bool isKinematic;
		internal Vector2 velocity;

		public void MovePosition (Vector2 position) {
			transform.position = position;
		}
	}
}
