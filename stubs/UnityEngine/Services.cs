// Stands in for Unity's player services: Input, Screen, Time, Application, Debug, PlayerPrefs,
// AndroidJavaClass and Collision, with Unity's meaning. Input is state that the start or a test sets.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
	public enum KeyCode { Escape = 27 }

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public enum RuntimePlatform { LinuxPlayer = 13, Android = 11 }

	public struct Touch
	{
		public Vector2 position;
		public TouchPhase phase;
	}

	/// <summary>
	/// The pointer, button 0 and the keys. Down and Up are the edges between the state of the last
	/// frame and the state that SetPointer and SetKey gave for this one.
	/// </summary>
	public static class Input
	{
		static bool s_button, s_lastButton;
		static readonly HashSet<KeyCode> s_keys = new HashSet<KeyCode>();
		static readonly HashSet<KeyCode> s_lastKeys = new HashSet<KeyCode>();

		public static Vector3 mousePosition { get; private set; }
		public static bool multiTouchEnabled = true;
		public static int touchCount { get { return 0; } }
		public static Touch[] touches { get { return new Touch[0]; } }

		public static bool GetMouseButton(int button) { return button == 0 && s_button; }
		public static bool GetMouseButtonDown(int button) { return button == 0 && s_button && !s_lastButton; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && !s_button && s_lastButton; }
		public static bool GetKeyUp(KeyCode key) { return !s_keys.Contains(key) && s_lastKeys.Contains(key); }

		/// <summary>Stand-in only: where the pointer is, in pixels, and whether button 0 is held.</summary>
		public static void SetPointer(float x, float y, bool button)
		{
			mousePosition = new Vector3(x, y, 0);
			s_button = button;
		}

		/// <summary>Stand-in only: whether a key is held.</summary>
		public static void SetKey(KeyCode key, bool down)
		{
			if (down) s_keys.Add(key);
			else s_keys.Remove(key);
		}

		internal static void EndFrame()
		{
			s_lastButton = s_button;
			s_lastKeys.Clear();
			s_lastKeys.UnionWith(s_keys);
		}
	}

	public static class Screen
	{
		public static int width { get { return 800; } }
		public static int height { get { return 480; } }
	}

	public static class Time
	{
		internal static int frameCount;
		/// <summary>Each frame lasts a fixed step.</summary>
		public static float deltaTime { get { return 0.02f; } }
		public static float time { get { return frameCount * deltaTime; } }
	}

	public static class Application
	{
		internal static string levelToLoad;

		public static RuntimePlatform platform { get { return RuntimePlatform.LinuxPlayer; } }

		/// <summary>Raised by Quit; the start ends on it.</summary>
		public static event Action quitting;

		public static void Quit()
		{
			if (quitting != null) quitting();
		}

		/// <summary>At the end of the frame the scene's objects are destroyed and the start builds the named scene.</summary>
		public static void LoadLevel(string name)
		{
			levelToLoad = name;
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.Error.WriteLine(message);
		}
	}

	/// <summary>
	/// Saved values, kept in a JSON file. Its path comes from the PLAYERPREFS_PATH environment
	/// variable, else "playerprefs.json" in the working folder; a test sets its own.
	/// </summary>
	public static class PlayerPrefs
	{
		static string s_path = Environment.GetEnvironmentVariable("PLAYERPREFS_PATH") ?? "playerprefs.json";
		static Dictionary<string, JsonElement> s_values;

		public static string path
		{
			get { return s_path; }
			set { s_path = value; s_values = null; }
		}

		static Dictionary<string, JsonElement> Values
		{
			get
			{
				if (s_values == null)
				{
					s_values = File.Exists(s_path)
						? JsonSerializer.Deserialize<Dictionary<string, JsonElement>>(File.ReadAllText(s_path))
						: new Dictionary<string, JsonElement>();
				}
				return s_values;
			}
		}

		public static bool HasKey(string key) { return Values.ContainsKey(key); }
		public static int GetInt(string key, int defaultValue) { return HasKey(key) ? Values[key].GetInt32() : defaultValue; }
		public static float GetFloat(string key, float defaultValue) { return HasKey(key) ? Values[key].GetSingle() : defaultValue; }
		public static string GetString(string key, string defaultValue) { return HasKey(key) ? Values[key].GetString() : defaultValue; }
		public static void SetInt(string key, int value) { Set(key, value); }
		public static void SetFloat(string key, float value) { Set(key, value); }
		public static void SetString(string key, string value) { Set(key, value); }

		static void Set(string key, object value)
		{
			Values[key] = JsonSerializer.SerializeToElement(value);
			File.WriteAllText(s_path, JsonSerializer.Serialize(Values));
		}
	}

	/// <summary>
	/// The Android side of the coin-pack purchase. Statics are kept by class name. Billing answers
	/// unpaid: payNew only records the product asked for, and nothing is granted unless a test
	/// calls CompletePurchase.
	/// </summary>
	public class AndroidJavaClass
	{
		static readonly Dictionary<string, Dictionary<string, object>> s_statics = new Dictionary<string, Dictionary<string, object>>();
		static string s_pendingProduct;
		readonly string m_className;

		public AndroidJavaClass(string className)
		{
			m_className = className;
			if (!s_statics.ContainsKey(className)) s_statics[className] = new Dictionary<string, object>();
		}

		public void SetStatic<T>(string fieldName, T val) { s_statics[m_className][fieldName] = val; }

		public void CallStatic(string methodName, params object[] args)
		{
			Debug.Log("android: " + m_className + "." + methodName + "(" + string.Join(", ", args) + ")");
			if (methodName == "payNew")
			{
				s_pendingProduct = (string)args[0];
				Debug.Log("billing: " + s_pendingProduct + " is not paid");
			}
		}

		/// <summary>
		/// For tests alone: the phone's answer to a paid purchase. Sends the purchase helper's
		/// purchaseFunction, with the product id, to the object named purchaseObject.
		/// </summary>
		public static bool CompletePurchase()
		{
			Dictionary<string, object> helper;
			if (s_pendingProduct == null || !s_statics.TryGetValue("org.roid.purchase.PurchaseHelper", out helper)) return false;
			GameObject target = GameObject.Find((string)helper["purchaseObject"]);
			if (target == null) return false;
			target.SendMessage((string)helper["purchaseFunction"], s_pendingProduct);
			s_pendingProduct = null;
			return true;
		}
	}

	public class Collision
	{
		public Collision(GameObject other) { gameObject = other; }
		public GameObject gameObject { get; private set; }
	}
}
