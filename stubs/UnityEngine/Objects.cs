// Stand-in for the Unity engine (the host, not rebuilt): the object model the scripts call.
// Destroyed objects compare equal to null; Find and FindGameObjectWithTag see active objects only;
// Instantiate copies a prefab with its components, field values and children.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine.Events;

namespace UnityEngine {

	public class Object {
		public virtual string name { get; set; }
		internal bool destroyed;

		private static bool Dead(Object o) {
			return ReferenceEquals(o, null) || o.destroyed;
		}

		public static bool operator ==(Object a, Object b) {
			return ReferenceEquals(a, b) || ReferenceEquals(a, null) && Dead(b) || ReferenceEquals(b, null) && Dead(a);
		}

		public static bool operator !=(Object a, Object b) {
			return !(a == b);
		}

		public override bool Equals(object o) {
			return base.Equals(o);
		}

		public override int GetHashCode() {
			return base.GetHashCode();
		}

		/// <summary>Takes effect at the end of the frame.</summary>
		public static void Destroy(Object obj) {
			Host.doomed.Add((GameObject)obj);
		}

		public static void DontDestroyOnLoad(Object target) {
			((GameObject)target).kept = true;
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			GameObject copy = ((GameObject)original).Copy(original.name + "(Clone)", map);
			// Fields that point inside the prefab point inside the copy, as in the engine.
			foreach (KeyValuePair<Object, Object> pair in map) {
				if (!(pair.Key is MonoBehaviour)) {
					continue;
				}
				// A copy is a new object: it gets its own Awake and Start.
				for (Type t = pair.Key.GetType(); t != typeof(MonoBehaviour); t = t.BaseType) {
					foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
						object value = f.GetValue(pair.Key);
						if (value is Object o && map.ContainsKey(o)) {
							value = map[o];
						} else if (value is UnityEvent e) {
							value = e.Copy(map);
						}
						f.SetValue(pair.Value, value);
					}
				}
			}
			copy.transform.position = position;
			return copy;
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }

		public Transform transform {
			get { return gameObject.transform; }
		}

		public override string name {
			get { return gameObject.name; }
			set { gameObject.name = value; }
		}

		public T GetComponent<T>() {
			return gameObject.GetComponent<T>();
		}
	}

	/// <summary>Awake, Start and Update are called by Host.Frame.</summary>
	public class MonoBehaviour : Component {
		internal bool awoken, started;
	}

	public class GameObject : Object {
		internal static List<GameObject> all = new List<GameObject>();
		internal List<Component> components = new List<Component>();
		internal bool kept;
		public string tag = "Untagged";
		public bool activeSelf { get; private set; } = true;
		public Transform transform { get; private set; }

		public GameObject(string name) {
			this.name = name;
			// Every object gets a RectTransform, so world and UI objects are placed alike.
			transform = AddComponent<RectTransform>();
			all.Add(this);
		}

		public bool active {
			get { return activeSelf; }
		}

		public bool activeInHierarchy {
			get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value) {
			activeSelf = value;
		}

		public T AddComponent<T>() where T : Component, new() {
			return (T)AddComponent(typeof(T));
		}

		private Component AddComponent(Type type) {
			Component c = (Component)Activator.CreateInstance(type);
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		public T GetComponent<T>() {
			foreach (Component c in components) {
				if (c is T found) {
					return found;
				}
			}
			return default(T);
		}

		public static GameObject Find(string name) {
			return all.Find(g => g.activeInHierarchy && g.name == name);
		}

		public static GameObject FindGameObjectWithTag(string tag) {
			return all.Find(g => g.activeInHierarchy && g.tag == tag);
		}

		public static GameObject[] FindGameObjectsWithTag(string tag) {
			return all.FindAll(g => g.activeInHierarchy && g.tag == tag).ToArray();
		}

		internal GameObject Copy(string copyName, Dictionary<Object, Object> map) {
			GameObject copy = new GameObject(copyName);
			copy.tag = tag;
			copy.activeSelf = activeSelf;
			map[this] = copy;
			map[transform] = copy.transform;
			foreach (Component c in components) {
				if (c != transform) {
					map[c] = copy.AddComponent(c.GetType());
				}
			}
			foreach (Transform child in transform.children) {
				child.gameObject.Copy(child.name, map).transform.SetParent(copy.transform);
			}
			return copy;
		}

		/// <summary>Destroys the object and its children now and takes them out of the scene.</summary>
		internal void Remove() {
			foreach (Transform child in transform.children.ToArray()) {
				child.gameObject.Remove();
			}
			transform.SetParent(null);
			all.Remove(this);
			destroyed = true;
			foreach (Component c in components) {
				c.destroyed = true;
			}
		}
	}

	/// <summary>Positions are world positions; a child doesn't move with its parent.</summary>
	public class Transform : Component {
		public Vector3 position;
		public Vector3 localScale = Vector3.one;
		public Vector3 forward = new Vector3(0f, 0f, 1f);
		internal List<Transform> children = new List<Transform>();
		public Transform parent { get; private set; }

		public int childCount {
			get { return children.Count; }
		}

		public Transform GetChild(int index) {
			return children[index];
		}

		public Transform FindChild(string name) {
			return children.Find(c => c.name == name);
		}

		public void SetParent(Transform p) {
			if (parent != null) {
				parent.children.Remove(this);
			}
			parent = p;
			if (p != null) {
				p.children.Add(this);
			}
		}
	}

	public class RectTransform : Transform {
		public Vector2 sizeDelta;
	}
}
