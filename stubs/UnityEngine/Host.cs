// Stand-in for the Unity engine (the host, not rebuilt): the host's own part, which isn't Unity
// API. It runs the frames, sets [SerializeField] fields as the scene loader does, presses buttons
// for the player and keeps what the stand-ins were asked.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.UI;

namespace UnityEngine {

	public static class Host {
		/// <summary>What the stand-ins were asked, in order: achievements, sign-in, pop-ups, ads, scenes.</summary>
		public static readonly List<string> asked = new List<string>();
		internal static List<GameObject> doomed = new List<GameObject>();

		internal static void Record(string what) {
			asked.Add(what);
		}

		/// <summary>One frame: Awake once for each active behaviour, then Start before its first Update, then
		/// Update, then the objects destroyed during the frame go.</summary>
		public static void Frame(float deltaTime) {
			Time.deltaTime = deltaTime;
			List<MonoBehaviour> behaviours = GameObject.all.SelectMany(g => g.components).OfType<MonoBehaviour>().ToList();
			foreach (MonoBehaviour b in behaviours.Where(b => !b.awoken && b.gameObject.activeInHierarchy).ToList()) {
				b.awoken = true;
				Call(b, "Awake");
			}
			foreach (MonoBehaviour b in behaviours.Where(b => !b.started && b.gameObject.activeInHierarchy).ToList()) {
				b.started = true;
				Call(b, "Start");
			}
			foreach (MonoBehaviour b in behaviours) {
				if (b.started && b.gameObject.activeInHierarchy) {
					Call(b, "Update");
				}
			}
			foreach (GameObject g in doomed.ToArray()) {
				g.Remove();
			}
			doomed.Clear();
		}

		private static void Call(MonoBehaviour b, string method) {
			MethodInfo m = b.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, System.Type.EmptyTypes);
			m?.Invoke(b, BindingFlags.DoNotWrapExceptions, null, null, null);
		}

		/// <summary>Sets fields by name and value pairs, as the scene loader sets [SerializeField] fields.</summary>
		public static T Set<T>(T target, params object[] fields) {
			for (int i = 0; i < fields.Length; i += 2) {
				target.GetType().GetField((string)fields[i], BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(target, fields[i + 1]);
			}
			return target;
		}

		/// <summary>The player's tap: reaches the listeners only while the button is interactable and active.</summary>
		public static bool Click(Button button) {
			bool reached = button.interactable && button.IsActive();
			if (reached) {
				button.onClick.Invoke();
			}
			return reached;
		}

		/// <summary>Empties the scene, kept objects too, and what was asked: a new start.</summary>
		public static void Clear() {
			foreach (GameObject g in GameObject.all.ToArray()) {
				g.Remove();
			}
			doomed.Clear();
			asked.Clear();
		}
	}
}
