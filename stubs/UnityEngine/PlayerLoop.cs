// Stand-in for the Unity engine's player loop. The host's part (example/, or a test) builds a
// scene in code, hands prefabs to Resources, then calls Frame once a frame and Click for the mouse.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine.UI;

namespace UnityEngine {
	public static class PlayerLoop {
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		public static bool quitting { get; internal set; }
		public static string prefsFile = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "unity3d", "PlayerPrefs");

		// Empties the scene, so that a new one can be built.
		public static void Reset() {
			objects.Clear();
			coroutines.Clear();
			Resources.prefabs.Clear();
			Input.pressed = null;
			Time.frameCount = 0;
			quitting = false;
		}

		// An object outside the scene, that Resources.Load gives by name.
		public static GameObject Prefab(string name, params Type[] components) {
			GameObject prefab = new GameObject(name, components);
			objects.Remove(prefab);
			Resources.prefabs[name] = prefab;
			return prefab;
		}

		/// <summary>
		/// Clicks the active object of that name or path: a Button's onClick is invoked at once; a
		/// Collider gets the mouse pressed over it for the next frame. False when neither is there.
		/// </summary>
		public static bool Click(string path) {
			GameObject o = GameObject.Find(path);
			Button button = o?.GetComponent<Button>();
			if (button != null)
				button.onClick.Invoke();
			else if (o?.GetComponent<Collider>() != null)
				Input.pressed = o.GetComponent<Collider>();
			else
				return false;
			return true;
		}

		/// <summary>
		/// One frame: Awake then Start for the behaviours not yet started, Update, coroutines,
		/// OnAnimatorIK where there is an Animator; then time goes on by 1/60 s.
		/// </summary>
		public static void Frame() {
			List<GameObject> active = objects.Where(o => o.activeInHierarchy).ToList();
			List<MonoBehaviour> behaviours = active.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
			List<MonoBehaviour> fresh = behaviours.Where(b => !b.started).ToList();
			foreach (MonoBehaviour b in fresh.Where(b => !b.awoken)) {
				b.awoken = true;
				b.Send("Awake");
			}
			foreach (MonoBehaviour b in fresh) {
				b.started = true;
				b.Send("Start");
			}
			foreach (MonoBehaviour b in behaviours.Where(b => b.enabled))
				b.Send("Update");
			foreach (Coroutine c in coroutines.ToArray())
				c.Resume();
			coroutines.RemoveAll(c => c.done);
			foreach (GameObject o in active.Where(o => o.GetComponent<Animator>() != null)) {
				o.GetComponent<Animator>().ResetIK();
				foreach (MonoBehaviour b in o.components.OfType<MonoBehaviour>())
					b.Send("OnAnimatorIK", 0);
			}
			Input.pressed = null;
			Time.frameCount++;
		}
	}
}
