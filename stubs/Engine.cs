// Stand-in for the Unity engine (UnityEngine): the player loop that the host (example, tests)
// steps frame by frame, and the engine's static services that the game's scripts call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Text;

namespace UnityEngine {
	public static class Engine {
		class Routine {
			public MonoBehaviour owner;
			public IEnumerator steps;
			public float due;
		}
		static List<Routine> routines = new List<Routine>();

		internal static void StartRoutine(MonoBehaviour owner, IEnumerator steps) {
			Routine r = new Routine { owner = owner, steps = steps };
			if (Advance(r)) routines.Add(r);
		}

		/// <summary>Runs the routine to its next yield; a WaitForSeconds counts scaled time, anything else resumes next frame.</summary>
		static bool Advance(Routine r) {
			try {
				if (!r.steps.MoveNext()) return false;
			} catch (Exception e) {
				Debug.LogError(e);
				return false;
			}
			WaitForSeconds wait = r.steps.Current as WaitForSeconds;
			r.due = Time.time + (wait == null ? 0 : wait.seconds);
			return true;
		}

		/// <summary>One frame of the given length: Start once, Update, then due Invoke calls and coroutines.</summary>
		public static void Step(float seconds) {
			Time.deltaTime = seconds * Time.timeScale;
			Time.time += Time.deltaTime;
			MonoBehaviour[] live = GameObject.scene.ToArray().SelectMany(g => g.GetComponents<MonoBehaviour>()).ToArray();
			foreach (MonoBehaviour b in live) {
				if (b && !b.started && b.gameObject.activeInHierarchy) {
					b.started = true;
					b.Call("Start");
				}
			}
			foreach (MonoBehaviour b in live) if (b && b.started && b.gameObject.activeInHierarchy) b.Call("Update");
			foreach (Routine r in routines.ToArray()) {
				if (!r.owner || (r.due <= Time.time && !Advance(r))) routines.Remove(r);
			}
		}

		/// <summary>An empty scene and the engine's settings as at launch.</summary>
		public static void Reset() {
			GameObject.scene.ToArray().ToList().ForEach(Object.Destroy);
			routines.Clear();
			Time.time = 0;
			Time.timeScale = 1;
			Input.touches = new Touch[0];
			Input.keys.Clear();
			Application.loadedLevelName = "";
			Application.openedURL = null;
			Application.dataPath = AppContext.BaseDirectory.TrimEnd(Path.DirectorySeparatorChar);
			Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		}
	}

	public static class Time {
		public static float time, deltaTime, timeScale = 1;
	}

	public static class Input {
		public static bool multiTouchEnabled;
		/// <summary>Set by the host: this frame's touches and held keys.</summary>
		public static Touch[] touches = new Touch[0];
		public static HashSet<KeyCode> keys = new HashSet<KeyCode>();
		public static int touchCount { get { return touches.Length; } }
		public static Touch GetTouch(int index) { return touches[index]; }
		public static bool GetKey(KeyCode key) { return keys.Contains(key); }
	}

	public static class Application {
		public static string loadedLevelName = "";
		/// <summary>The last URL that OpenURL opened.</summary>
		public static string openedURL;
		/// <summary>The folder that holds Resources/: beside the build.</summary>
		public static string dataPath = AppContext.BaseDirectory.TrimEnd(Path.DirectorySeparatorChar);
		public static NetworkReachability internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;

		/// <summary>Ends the scene's objects but those kept by DontDestroyOnLoad; the scene itself is the host's to build.</summary>
		public static void LoadLevel(string name) {
			loadedLevelName = name;
			Debug.Log("LoadLevel " + name);
			foreach (GameObject g in GameObject.scene.ToArray()) if (g.transform.parent == null && !g.kept) Object.Destroy(g);
		}

		public static void OpenURL(string url) {
			openedURL = url;
			Debug.Log("OpenURL " + url);
		}
	}

	public static class Resources {
		static Dictionary<string, Object> assets = new Dictionary<string, Object>();

		/// <summary>The host registers an engine asset such as a prefab; as an asset it leaves the scene.</summary>
		public static void Add(string path, GameObject asset) {
			asset.Hierarchy().ToList().ForEach(g => GameObject.scene.Remove(g));
			assets[path] = asset;
		}

		/// <summary>A registered asset, else a TextAsset from Resources/path.xml or .txt under dataPath.</summary>
		public static Object Load(string path) {
			if (assets.ContainsKey(path)) return assets[path];
			foreach (string file in new[] { ".xml", ".txt" }.Select(ext => Path.Combine(Application.dataPath, "Resources", path + ext))) {
				if (File.Exists(file)) return new TextAsset { text = File.ReadAllText(file) };
			}
			return null;
		}
	}

	public static class PlayerPrefs {
		static Dictionary<string, object> values = new Dictionary<string, object>();
		public static string GetString(string key) { return values.ContainsKey(key) ? (string)values[key] : ""; }
		public static void SetString(string key, string value) { values[key] = value; }
		public static int GetInt(string key, int defaultValue = 0) { return values.ContainsKey(key) ? (int)values[key] : defaultValue; }
		public static void SetInt(string key, int value) { values[key] = value; }
		public static void DeleteAll() { values.Clear(); }
	}

	public static class Debug {
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogError(object message) { Console.Error.WriteLine(message); }
	}

	/// <summary>Fetches at once (http, https or file), so it is finished when yielded.</summary>
	public class WWW {
		static HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
		public string error;
		byte[] bytes = new byte[0];

		public WWW(string url) {
			try {
				bytes = url.StartsWith("file://") ? File.ReadAllBytes(new Uri(url).LocalPath) : client.GetByteArrayAsync(url).Result;
			} catch (Exception e) {
				error = e.GetBaseException().Message;
			}
		}

		public string text { get { return Encoding.UTF8.GetString(bytes); } }
		public Texture2D texture { get { return new Texture2D { bytes = bytes }; } }
	}

	public class WaitForSeconds {
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class HideInInspector : Attribute { }
}
