// Stands in for the Unity engine, which can't run here; Host is the side that the example drives.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine.SocialPlatforms;

namespace UnityEngine {
	public class Component {
		public GameObject gameObject;

		/// <summary>
		/// Removes the object from the scene at once, whereas Unity delays destruction until after
		/// the current Update loop.
		/// </summary>
		public static void Destroy(GameObject obj) {
			Host.scene.Remove(obj);
		}
	}

	public class AudioSource : Component {
		public void Play() {
			Debug.Log(gameObject.name + " plays");
		}
	}

	public class Collider : Component {}

	public class MonoBehaviour : Component {}

	public class GameObject {
		public string name;
		public string tag;
		public bool activeSelf = true;
		public List<Component> components = new();

		public GameObject(string name) {
			this.name = name;
			Host.scene.Add(this);
		}

		public void SetActive(bool value) {
			activeSelf = value;
		}

		public T GetComponent<T>() {
			return components.OfType<T>().FirstOrDefault();
		}

		public T AddComponent<T>() where T : Component, new() {
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public static GameObject Find(string name) {
			// Searches every object, active or not, so Program can find the hidden panelExit;
			// Unity's Find returns only active objects.
			return Host.scene.Find(o => o.name == name);
		}

		public static GameObject FindWithTag(string tag) {
			return Host.scene.Find(o => o.tag == tag);
		}

		public void SendMessage(string methodName, object value = null) {
			if (!Receive(methodName, value)) {
				Debug.Log("SendMessage " + methodName + " has no receiver!");
			}
		}

		// Calls the method, public or not, on each component; an IEnumerator runs as a coroutine.
		internal bool Receive(string methodName, object value) {
			bool received = false;
			foreach (Component component in components.ToArray()) {
				MethodInfo method = component.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				if (method != null) {
					received = true;
					if (method.Invoke(component, method.GetParameters().Select(p => Convert.ChangeType(value, p.ParameterType)).ToArray()) is IEnumerator routine) {
						Host.Run(routine);
					}
				}
			}
			return received;
		}
	}

	public class WaitForSeconds {
		public float seconds;

		public WaitForSeconds(float seconds) {
			this.seconds = seconds;
		}
	}

	public static class Time {
		public static float deltaTime;
	}

	public static class Debug {
		public static void Log(object message) {
			Console.WriteLine(message);
		}
	}

	public static class Random {
		static System.Random random = new();

		public static int Range(int min, int max) {
			return random.Next(min, max);
		}
	}

	public static class PlayerPrefs {
		public static string path = "PlayerPrefs.txt";

		static Dictionary<string, int> Read() {
			return File.Exists(path) ? File.ReadLines(path).Select(l => l.Split('=')).ToDictionary(kv => kv[0], kv => int.Parse(kv[1])) : new();
		}

		public static int GetInt(string key) {
			return Read().GetValueOrDefault(key);
		}

		public static void SetInt(string key, int value) {
			Dictionary<string, int> prefs = Read();
			prefs[key] = value;
			File.WriteAllLines(path, prefs.Select(p => p.Key + "=" + p.Value));
		}
	}

	public static class Application {
		public static int loadedLevel;
		public static bool quitting;

		public static void LoadLevel(int level) {
			loadedLevel = level;
			Host.scene.Clear();
			Host.routines.Clear();
			Host.build(level);
			Host.Send("Awake");
			Host.Send("Start");
		}

		public static void OpenURL(string url) {
			Debug.Log("Opening " + url);
		}

		public static void Quit() {
			// Only sets the flag that ends Program's input loop, whereas Unity's Quit closes the
			// running player.
			quitting = true;
		}
	}

	public static class Social {
		public static ISocialPlatform Active;
		/// <summary>
		/// Gives the platform itself rather than an ILocalUser as in Unity, so
		/// localUser.Authenticate calls the platform's Authenticate.
		/// </summary>
		public static ISocialPlatform localUser { get { return Active; } }

		public static void ReportScore(long score, string board, Action<bool> callback) {
			Active.ReportScore(score, board, callback);
		}

		public static void ShowAchievementsUI() {
			Active.ShowAchievementsUI();
		}

		public static void ShowLeaderboardUI() {
			Active.ShowLeaderboardUI();
		}
	}

	public static class Host {
		public static List<GameObject> scene = new();
		public static Action<int> build;
		internal static List<(double due, IEnumerator routine)> routines = new();
		static double time;

		public static void Frame(float deltaTime) {
			Time.deltaTime = deltaTime;
			time += deltaTime;
			Send("Update");
			foreach ((double due, IEnumerator routine) waiting in routines.ToArray()) {
				if (waiting.due <= time) {
					routines.Remove(waiting);
					Run(waiting.routine);
				}
			}
		}

		internal static void Send(string methodName) {
			foreach (GameObject o in scene.ToArray()) {
				if (o.activeSelf) {
					o.Receive(methodName, null);
				}
			}
		}

		// Runs a coroutine to its next yield, then waits out the WaitForSeconds it gives.
		internal static void Run(IEnumerator routine) {
			if (routine.MoveNext()) {
				routines.Add((time + ((routine.Current as WaitForSeconds)?.seconds ?? 0), routine));
			}
		}
	}
}

namespace UnityEngine.UI {
	public class Text : Component {
		public string text;
	}
}

namespace UnityEngine.SocialPlatforms {
	public interface ISocialPlatform {
		void Authenticate(Action<bool> callback);
		void ReportScore(long score, string board, Action<bool> callback);
		void ShowAchievementsUI();
		void ShowLeaderboardUI();
	}
}
