// A stand-in for the Unity engine, not Unity itself: the frame that Unity runs, for the host to call.
// The host registers a builder for each scene and calls Frame; the scripts' messages (Start,
// FixedUpdate, OnTriggerEnter2D) are their private methods, found by reflection.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public static class Engine {
		public const float fixedStep = 0.02f;
		const float gravity = 9.81f;
		/// <summary>The builders of the scenes, by name.</summary>
		public static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action> ();
		/// <summary>The objects of the loaded scene.</summary>
		public static readonly List<GameObject> objects = new List<GameObject> ();
		/// <summary>Set by Application.Quit: the host ends.</summary>
		public static bool quit;
		internal static readonly List<Coroutine> coroutines = new List<Coroutine> ();
		internal static readonly HashSet<GameObject> destroyed = new HashSet<GameObject> ();
		internal static string level;
		static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)> ();

		/// <summary>Start on new behaviours; then, unless time stands, one fixed step: FixedUpdate,
		/// physics and triggers, the coroutines that are due; then the frame's end.</summary>
		public static void Frame () {
			foreach (var behaviour in Active<MonoBehaviour> ())
				if (!behaviour.started) {
					behaviour.started = true;
					Send (behaviour, "Start");
				}
			if (Time.timeScale > 0f) {
				float step = fixedStep * Time.timeScale;
				foreach (var behaviour in Active<MonoBehaviour> ())
					Send (behaviour, "FixedUpdate");
				Physics (step);
				foreach (var coroutine in coroutines.ToArray ())
					if (coroutines.Contains (coroutine) && (coroutine.wait -= step) <= 0.0001f)
						coroutine.Next ();
			}
			EndFrame ();
		}

		/// <summary>Destroyed objects leave; a level asked for loads in place of the scene.</summary>
		public static void EndFrame () {
			objects.RemoveAll (destroyed.Contains);
			coroutines.RemoveAll (c => destroyed.Contains (c.owner.gameObject));
			destroyed.Clear ();
			if (level == null)
				return;
			string name = level;
			level = null;
			objects.Clear ();
			coroutines.Clear ();
			touching.Clear ();
			Console.WriteLine ("scene: " + name);
			Application.loadedLevelName = name;
			scenes [name] ();
		}

		static void Physics (float step) {
			foreach (var body in Active<Rigidbody2D> ())
				if (!body.isKinematic) {
					body.velocity.y -= gravity * step;
					body.transform.position.y += body.velocity.y * step;
				}
			var boxes = Active<Collider2D> ();
			var now = new HashSet<(Collider2D, Collider2D)> ();
			for (int i = 0; i < boxes.Length; i++)
				for (int j = i + 1; j < boxes.Length; j++) {
					var pair = (boxes [i], boxes [j]);
					if (!Overlap (boxes [i], boxes [j]))
						continue;
					now.Add (pair);
					if (touching.Contains (pair))
						continue;
					foreach (var behaviour in boxes [i].gameObject.GetComponents<MonoBehaviour> ())
						Send (behaviour, "OnTriggerEnter2D", boxes [j]);
					foreach (var behaviour in boxes [j].gameObject.GetComponents<MonoBehaviour> ())
						Send (behaviour, "OnTriggerEnter2D", boxes [i]);
				}
			touching = now;
		}

		static bool Overlap (Collider2D a, Collider2D b) {
			Vector3 p = a.transform.position, q = b.transform.position;
			return Math.Abs (p.x - q.x) * 2f < a.size.x + b.size.x && Math.Abs (p.y - q.y) * 2f < a.size.y + b.size.y;
		}

		/// <summary>The components of type T on the scene's active objects.</summary>
		public static T[] Active<T> () where T : Component {
			return objects.Where (o => o.activeSelf).SelectMany (o => o.GetComponents<T> ()).ToArray ();
		}

		static void Send (Component target, string message, params object[] args) {
			var method = target.GetType ().GetMethod (message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method != null)
				method.Invoke (target, args);
		}
	}
}
