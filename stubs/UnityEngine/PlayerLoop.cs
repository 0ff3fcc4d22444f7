// Stands in for Unity's player loop. RunFrame is the one call that is not Unity's: the start and the
// tests call it to run a frame. Awake runs when a script's object is first active in the scene,
// Start before its first Update, Update on every active, enabled script, then the timed Invokes
// that are due, then the Destroys of the frame with OnDestroy, then a level load.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class PlayerLoop
	{
		class Pending
		{
			public MonoBehaviour target;
			public string method;
			public float time;
			public float repeat;
			public long order;
		}

		internal static readonly List<Transform> roots = new List<Transform>();
		static readonly List<Pending> s_invokes = new List<Pending>();
		static readonly List<Object> s_destroys = new List<Object>();
		static long s_order;
		static readonly Dictionary<string, MethodInfo> s_methods = new Dictionary<string, MethodInfo>();

		/// <summary>Builds the scene that Application.LoadLevel names; the start sets it.</summary>
		public static Action<string> sceneBuilder;

		/// <summary>Exceptions that scripts threw; Unity logs them and goes on, and so does this loop.</summary>
		public static readonly List<Exception> errors = new List<Exception>();

		public static void RunFrame()
		{
			Time.frameCount++;
			foreach (MonoBehaviour mb in Scripts())
			{
				if (!mb.started && Runnable(mb))
				{
					mb.started = true;
					Call(mb, "Start", null);
				}
			}
			foreach (MonoBehaviour mb in Scripts())
			{
				if (mb.started && Runnable(mb)) Call(mb, "Update", null);
			}
			RunInvokes();
			RunDestroys();
			if (Application.levelToLoad != null)
			{
				string level = Application.levelToLoad;
				Application.levelToLoad = null;
				ClearScene();
				if (sceneBuilder != null) sceneBuilder(level);
			}
			Input.EndFrame();
		}

		/// <summary>Destroys every object of the scene, with OnDestroy, and drops pending Invokes.</summary>
		public static void ClearScene()
		{
			foreach (Transform root in roots.ToArray()) s_destroys.Add(root.gameObject);
			RunDestroys();
			s_invokes.Clear();
		}

		static bool Runnable(MonoBehaviour mb)
		{
			return !mb.destroyed && mb.enabled && mb.gameObject.activeInHierarchy;
		}

		static List<MonoBehaviour> Scripts()
		{
			List<MonoBehaviour> list = new List<MonoBehaviour>();
			foreach (Transform root in roots.ToArray()) Collect(root, list);
			return list;
		}

		static void Collect(Transform t, List<MonoBehaviour> list)
		{
			if (!t.gameObject.activeSelf) return;
			list.AddRange(t.gameObject.components.OfType<MonoBehaviour>().Where(mb => mb.awakened));
			foreach (Transform child in t.children.ToArray()) Collect(child, list);
		}

		/// <summary>Wakes the scripts of an object and its descendants that are now active in the scene.</summary>
		internal static void AwakeTree(GameObject go)
		{
			if (go.asset || go.destroyed || !go.activeInHierarchy) return;
			foreach (MonoBehaviour mb in go.components.OfType<MonoBehaviour>().ToArray())
			{
				if (!mb.awakened && !mb.destroyed)
				{
					mb.awakened = true;
					Call(mb, "Awake", null);
				}
			}
			foreach (Transform child in go.transform.children.ToArray()) AwakeTree(child.gameObject);
		}

		/// <summary>Calls a method by name, private ones too, with no argument or one; false when the script has none.</summary>
		internal static bool Call(MonoBehaviour mb, string name, object arg)
		{
			string key = mb.GetType().FullName + "." + name + (arg == null ? "" : "(1)");
			MethodInfo mi;
			if (!s_methods.TryGetValue(key, out mi))
			{
				for (Type type = mb.GetType(); mi == null && type != typeof(MonoBehaviour); type = type.BaseType)
				{
					mi = type.GetMethods(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly)
						.FirstOrDefault(m => m.Name == name && m.GetParameters().Length == (arg == null ? 0 : 1));
				}
				s_methods[key] = mi;
			}
			if (mi == null) return false;
			try
			{
				mi.Invoke(mb, arg == null ? null : new object[] { arg });
			}
			catch (TargetInvocationException e)
			{
				errors.Add(e.InnerException);
				Debug.Log(e.InnerException);
			}
			return true;
		}

		internal static void AddInvoke(MonoBehaviour mb, string method, float time, float repeat)
		{
			s_invokes.Add(new Pending { target = mb, method = method, time = Time.time + time, repeat = repeat, order = s_order++ });
		}

		static void RunInvokes()
		{
			while (true)
			{
				Pending next = s_invokes.Where(p => p.time <= Time.time + 0.0001f).OrderBy(p => p.time).ThenBy(p => p.order).FirstOrDefault();
				if (next == null) return;
				s_invokes.Remove(next);
				// An Invoke fires even on a deactivated object, but not once its script is destroyed.
				if (next.target.destroyed) continue;
				if (next.repeat > 0)
				{
					next.time += next.repeat;
					s_invokes.Add(next);
				}
				if (!Call(next.target, next.method, null)) Debug.Log("Invoke: no method " + next.method + " on " + next.target.GetType().Name);
			}
		}

		internal static void QueueDestroy(Object obj)
		{
			s_destroys.Add(obj);
		}

		static void RunDestroys()
		{
			while (s_destroys.Count > 0)
			{
				Object obj = s_destroys[0];
				s_destroys.RemoveAt(0);
				if (obj.destroyed) continue;
				GameObject go = obj as GameObject;
				if (go == null && obj is Transform) go = ((Transform)obj).gameObject;
				if (go != null)
				{
					DestroyTree(go);
					Transform parent = go.transform.parent;
					if (parent != null) parent.children.Remove(go.transform);
					else roots.Remove(go.transform);
				}
				else
				{
					Component com = (Component)obj;
					DestroyComponent(com);
					com.gameObject.components.Remove(com);
				}
			}
		}

		static void DestroyTree(GameObject go)
		{
			foreach (Transform child in go.transform.children.ToArray()) DestroyTree(child.gameObject);
			foreach (Component com in go.components.ToArray()) DestroyComponent(com);
			go.destroyed = true;
		}

		static void DestroyComponent(Component com)
		{
			MonoBehaviour mb = com as MonoBehaviour;
			if (mb != null && mb.awakened) Call(mb, "OnDestroy", null);
			com.destroyed = true;
		}
	}
}
