// Stands in for Unity's object model: Object, GameObject, Component, Behaviour, MonoBehaviour and
// Transform, with Unity's meaning. The player loop that calls the scripts is in PlayerLoop.cs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		string m_name = string.Empty;
		internal bool destroyed;

		public virtual string name { get { return m_name; } set { m_name = value; } }

		/// <summary>Removes the object at the end of the frame; a GameObject takes its children and components.</summary>
		public static void Destroy(Object obj)
		{
			if (obj != null)
			{
				PlayerLoop.QueueDestroy(obj);
			}
		}

		/// <summary>Copies a whole tree into the scene; the copy's fields that pointed inside the original point at the copy.</summary>
		public static Object Instantiate(Object original)
		{
			GameObject go = original as GameObject;
			if (go != null)
			{
				return Prefab.Clone(go);
			}
			Component com = (Component)original;
			GameObject copy = Prefab.Clone(com.gameObject);
			return copy.components[com.gameObject.components.IndexOf(com)];
		}

		/// <summary>Every T on the scene's active objects, in the order of the hierarchy.</summary>
		public static T[] FindObjectsOfType<T>() where T : Object
		{
			List<T> found = new List<T>();
			foreach (Transform root in PlayerLoop.roots.ToArray())
			{
				found.AddRange(root.gameObject.GetComponentsInChildren<Component>().OfType<T>());
			}
			return found.ToArray();
		}

		// A destroyed object compares equal to null, as in Unity.
		public static bool operator ==(Object a, Object b)
		{
			bool aNull = (object)a == null || a.destroyed;
			bool bNull = (object)b == null || b.destroyed;
			if (aNull || bNull)
			{
				return aNull && bNull;
			}
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object other) { return ReferenceEquals(this, other); }
		public override int GetHashCode() { return base.GetHashCode(); }
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool activeSelf = true;
		/// <summary>True for the parts of a loaded prefab: they are outside the scene and never run.</summary>
		internal bool asset;
		public int layer;
		public string tag = "Untagged";

		public GameObject() : this("New Game Object") { }

		public GameObject(string name) : this(name, false) { }

		internal GameObject(string name, bool isAsset)
		{
			this.name = name;
			asset = isAsset;
			Transform t = new Transform();
			t.gameObject = this;
			components.Add(t);
			if (!asset)
			{
				PlayerLoop.roots.Add(t);
			}
		}

		public Transform transform { get { return (Transform)components[0]; } }
		public GameObject gameObject { get { return this; } }
		public GUIText guiText { get { return GetComponent<GUIText>(); } }
		public GUITexture guiTexture { get { return GetComponent<GUITexture>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }

		public bool activeInHierarchy
		{
			get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		/// <summary>The old API: reads whether the object is shown, sets it alone.</summary>
		public bool active
		{
			get { return activeInHierarchy; }
			set { SetActive(value); }
		}

		public void SetActive(bool value)
		{
			activeSelf = value;
			PlayerLoop.AwakeTree(this);
		}

		public void SetActiveRecursively(bool state)
		{
			SetSelfAndChildren(this, state);
			PlayerLoop.AwakeTree(this);
		}

		static void SetSelfAndChildren(GameObject go, bool state)
		{
			go.activeSelf = state;
			foreach (Transform child in go.transform)
			{
				SetSelfAndChildren(child.gameObject, state);
			}
		}

		public T AddComponent<T>() where T : Component, new()
		{
			return (T)AddComponent(typeof(T));
		}

		internal Component AddComponent(Type type)
		{
			Component com = (Component)Activator.CreateInstance(type);
			com.gameObject = this;
			components.Add(com);
			PlayerLoop.AwakeTree(this);
			return com;
		}

		public T GetComponent<T>() where T : class
		{
			foreach (Component com in components)
			{
				if (com is T found && !com.destroyed) return found;
			}
			return null;
		}

		/// <summary>The first T on this object or an active descendant, depth first; the object's own first.</summary>
		public T GetComponentInChildren<T>() where T : class
		{
			T[] all = GetComponentsInChildren<T>();
			return all.Length > 0 ? all[0] : null;
		}

		/// <summary>Every T on this object and its active descendants.</summary>
		public T[] GetComponentsInChildren<T>() where T : class
		{
			List<T> found = new List<T>();
			Collect(this, found);
			return found.ToArray();
		}

		static void Collect<T>(GameObject go, List<T> found) where T : class
		{
			if (!go.activeInHierarchy)
			{
				return;
			}
			foreach (Component com in go.components)
			{
				if (com is T t && !com.destroyed) found.Add(t);
			}
			foreach (Transform child in go.transform)
			{
				Collect(child.gameObject, found);
			}
		}

		/// <summary>An active object in the scene by name, or by a path such as "a/b".</summary>
		public static GameObject Find(string name)
		{
			string[] parts = name.Split('/');
			foreach (Transform root in PlayerLoop.roots.ToArray())
			{
				GameObject go = FindIn(root, parts[0]);
				if (go != null && parts.Length > 1)
				{
					Transform t = go.transform.Find(string.Join("/", parts, 1, parts.Length - 1));
					go = t != null && t.gameObject.activeInHierarchy ? t.gameObject : null;
				}
				if (go != null) return go;
			}
			return null;
		}

		static GameObject FindIn(Transform t, string name)
		{
			if (!t.gameObject.activeInHierarchy) return null;
			if (t.name == name) return t.gameObject;
			foreach (Transform child in t)
			{
				GameObject go = FindIn(child, name);
				if (go != null) return go;
			}
			return null;
		}

		/// <summary>Calls the named method, private ones too, on every script of this object.</summary>
		public void SendMessage(string methodName, object value)
		{
			bool received = false;
			foreach (MonoBehaviour mb in components.OfType<MonoBehaviour>().ToArray())
			{
				received |= PlayerLoop.Call(mb, methodName, value);
			}
			if (!received)
			{
				Debug.Log("SendMessage " + methodName + " has no receiver on " + name);
			}
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public GUIText guiText { get { return gameObject.guiText; } }
		public GUITexture guiTexture { get { return gameObject.guiTexture; } }
		public Animation animation { get { return gameObject.animation; } }
		public Camera camera { get { return gameObject.camera; } }
		public T GetComponent<T>() where T : class { return gameObject.GetComponent<T>(); }
		public T GetComponentInChildren<T>() where T : class { return gameObject.GetComponentInChildren<T>(); }
		public T[] GetComponentsInChildren<T>() where T : class { return gameObject.GetComponentsInChildren<T>(); }

		/// <summary>A copy of the engine's own settings for Instantiate; scripts copy their public fields instead.</summary>
		internal virtual void CopyTo(Component copy) { }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awakened;
		internal bool started;

		/// <summary>Calls the named method of this script, private ones too, after the delay in seconds.</summary>
		public void Invoke(string methodName, float time)
		{
			PlayerLoop.AddInvoke(this, methodName, time, 0);
		}

		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			PlayerLoop.AddInvoke(this, methodName, time, repeatRate);
		}
	}

	/// <summary>Position, rotation and scale in a hierarchy; enumerating it visits its direct children.</summary>
	public sealed class Transform : Component, IEnumerable
	{
		Transform m_parent;
		internal readonly List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		public Transform parent
		{
			get { return m_parent; }
			set
			{
				// Assigning a parent keeps the world position and rotation.
				Vector3 pos = position;
				Quaternion rot = rotation;
				if (m_parent != null) m_parent.children.Remove(this);
				else PlayerLoop.roots.Remove(this);
				m_parent = value;
				if (m_parent != null) m_parent.children.Add(this);
				else if (!gameObject.asset) PlayerLoop.roots.Add(this);
				position = pos;
				rotation = rot;
				PlayerLoop.AwakeTree(gameObject);
			}
		}

		/// <summary>Joins a parent without moving or waking anything, while a tree is built.</summary>
		internal void Attach(Transform p)
		{
			m_parent = p;
			p.children.Add(this);
		}

		Vector3 lossyScale { get { return m_parent == null ? localScale : Vector3.Scale(m_parent.lossyScale, localScale); } }

		public Vector3 position
		{
			get { return m_parent == null ? localPosition : m_parent.position + m_parent.rotation * Vector3.Scale(m_parent.lossyScale, localPosition); }
			set
			{
				if (m_parent == null)
				{
					localPosition = value;
					return;
				}
				Vector3 local = Quaternion.Inverse(m_parent.rotation) * (value - m_parent.position);
				Vector3 s = m_parent.lossyScale;
				localPosition = new Vector3(Divide(local.x, s.x), Divide(local.y, s.y), Divide(local.z, s.z));
			}
		}

		static float Divide(float a, float b) { return b == 0 ? 0 : a / b; }

		public Quaternion rotation
		{
			get { return m_parent == null ? localRotation : m_parent.rotation * localRotation; }
			set { localRotation = m_parent == null ? value : Quaternion.Inverse(m_parent.rotation) * value; }
		}

		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
		public Vector3 localEulerAngles { get { return localRotation.eulerAngles; } set { localRotation = Quaternion.Euler(value); } }
		public Vector3 right { get { return rotation * Vector3.right; } }
		public Vector3 forward { get { return rotation * Vector3.forward; } }

		public int childCount { get { return children.Count; } }
		public Transform GetChild(int index) { return children[index]; }

		/// <summary>A descendant by name or path "a/b", inactive ones included; null when there is none.</summary>
		public Transform Find(string path)
		{
			Transform cur = this;
			foreach (string part in path.Split('/'))
			{
				cur = cur.children.FirstOrDefault(c => c.name == part && !c.destroyed);
				if (cur == null) return null;
			}
			return cur;
		}

		public Transform FindChild(string path) { return Find(path); }

		public IEnumerator GetEnumerator() { return children.ToArray().GetEnumerator(); }

		internal override void CopyTo(Component copy)
		{
			Transform t = (Transform)copy;
			t.localPosition = localPosition;
			t.localRotation = localRotation;
			t.localScale = localScale;
		}
	}
}
