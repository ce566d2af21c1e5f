// Stand-in for the Unity engine: time, chance, logging, saved values, assets, the machine's
// language and the mouse, written from how the scripts under src/ use them.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine {
	public static class Time {
		internal static int frameCount;
		public static float deltaTime { get { return 1f / 60; } }
		public static float time { get { return frameCount / 60f; } }
	}

	public static class Random {
		static System.Random random = new System.Random();

		public static void InitState(int seed) {
			random = new System.Random(seed);
		}

		// max is excluded.
		public static int Range(int min, int max) {
			return random.Next(min, max);
		}

		public static float Range(float min, float max) {
			return min + (float)random.NextDouble() * (max - min);
		}
	}

	public static class Debug {
		public static void Log(object message) {
			Console.WriteLine(message);
		}
	}

	public enum SystemLanguage { English, Japanese }

	public static class Application {
		// From the machine's UI culture, which LANG sets.
		public static SystemLanguage systemLanguage {
			get { return CultureInfo.CurrentUICulture.TwoLetterISOLanguageName == "ja" ? SystemLanguage.Japanese : SystemLanguage.English; }
		}

		public static void Quit() {
			PlayerLoop.quitting = true;
		}
	}

	/// <summary>
	/// Kept in PlayerLoop.prefsFile, a line "key=value" a value, so that values survive a restart
	/// of the program.
	/// </summary>
	public static class PlayerPrefs {
		static Dictionary<string, int> values;
		static string loadedFrom;

		static Dictionary<string, int> Values() {
			if (loadedFrom != PlayerLoop.prefsFile) {
				loadedFrom = PlayerLoop.prefsFile;
				values = new Dictionary<string, int>();
				if (File.Exists(loadedFrom))
					foreach (string line in File.ReadAllLines(loadedFrom)) {
						string[] pair = line.Split('=');
						values[pair[0]] = int.Parse(pair[1]);
					}
			}
			return values;
		}

		public static int GetInt(string key) {
			return Values().TryGetValue(key, out int value) ? value : 0;
		}

		public static void SetInt(string key, int value) {
			Values()[key] = value;
			Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(loadedFrom)));
			File.WriteAllLines(loadedFrom, values.Select(p => p.Key + "=" + p.Value));
		}
	}

	/// <summary>
	/// Assets come from the Resources folder beside the program: a PNG is a Texture2D, or a
	/// Sprite, named after its file. Prefabs are objects that the host's part hands in by name.
	/// </summary>
	public static class Resources {
		internal static readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();
		static string Root { get { return Path.Combine(AppContext.BaseDirectory, "Resources"); } }

		public static Object Load(string path) {
			return Load<Object>(path);
		}

		public static T Load<T>(string path) where T : Object {
			if (prefabs.TryGetValue(path, out GameObject prefab))
				return prefab as T;
			string file = Path.Combine(Root, path + ".png");
			return File.Exists(file) ? Asset<T>(file) : null;
		}

		// Every asset in the folder, in name order.
		public static T[] LoadAll<T>(string path) where T : Object {
			string folder = Path.Combine(Root, path);
			if (!Directory.Exists(folder))
				return new T[0];
			return Directory.GetFiles(folder, "*.png").OrderBy(f => f, StringComparer.Ordinal).Select(Asset<T>).Where(a => a != null).ToArray();
		}

		static T Asset<T>(string file) where T : Object {
			string name = Path.GetFileNameWithoutExtension(file);
			Object asset = typeof(T) == typeof(Sprite) ? new Sprite { name = name } : new Texture2D { name = name };
			return asset as T;
		}
	}

	/// <summary>
	/// The mouse's stand-in: PlayerLoop.Click presses it over one collider for the next frame.
	/// </summary>
	public static class Input {
		internal static Collider pressed;
		public static Vector3 mousePosition { get; private set; }
		public static Gyroscope gyro { get; } = new Gyroscope();

		public static bool GetMouseButtonDown(int button) {
			return button == 0 && pressed != null;
		}
	}

	public class Gyroscope {
		public bool enabled { get; set; }
	}

	public class Collider : Component {
	}

	public struct RaycastHit {
		public Collider collider { get; internal set; }
	}

	public static class Physics {
		// No physics engine: the ray hits whatever collider the mouse is pressed over.
		public static bool Raycast(Ray ray, out RaycastHit hit) {
			hit = new RaycastHit { collider = Input.pressed };
			return Input.pressed != null;
		}
	}

	public class Camera : Behaviour {
		public static Camera main {
			get { return PlayerLoop.objects.Where(o => o.activeInHierarchy).Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null); }
		}

		public Ray ScreenPointToRay(Vector3 position) {
			return new Ray(transform.position, transform.forward);
		}
	}
}
