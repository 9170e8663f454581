// Stand-in for Unity's objects: Object, GameObject and Component, with Instantiate, Destroy and the Find calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		public string name;
		internal bool destroyed;

		static bool gone(Object o) { return ReferenceEquals(o, null) || o.destroyed; }
		public static implicit operator bool(Object o) { return !gone(o); }
		public static bool operator ==(Object a, Object b) { return gone(a) || gone(b) ? gone(a) && gone(b) : ReferenceEquals(a, b); }
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object o) { return base.Equals(o); }
		public override int GetHashCode() { return base.GetHashCode(); }

		public static Object Instantiate(Object original) {
			// Only a GameObject can be passed, unlike Unity, which also clones a component with
			// its object and returns the copied component.
			Transform t = ((GameObject)original).transform;
			return Instantiate(original, t.position, t.rotation);
		}

		/// <summary>
		/// Copies the object and its children, then awakes the copy once every field is set.
		/// </summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			Dictionary<object, object> map = new Dictionary<object, object>();
			GameObject copy = clone((GameObject)original, map);
			copy.name = original.name + "(Clone)";
			foreach (KeyValuePair<object, object> p in map) {
				if (p.Key is Component && !(p.Key is Transform)) {
					copyfields(p.Key, p.Value, map);
				}
			}
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			if (copy.activeIn) {
				Player.Tree(copy, true);
			}
			return copy;
		}

		static GameObject clone(GameObject g, Dictionary<object, object> map) {
			GameObject c = new GameObject(g.name);
			c.tag = g.tag;
			c.self = g.self;
			map[g] = c;
			map[g.transform] = c.transform;
			c.transform.lp = g.transform.lp;
			c.transform.la = g.transform.la;
			c.transform.ls = g.transform.ls;
			foreach (Component k in g.comps) {
				if (!(k is Transform)) {
					Component n = (Component)Activator.CreateInstance(k.GetType());
					n.gameObject = c;
					c.comps.Add(n);
					map[k] = n;
				}
			}
			foreach (Transform k in g.transform.kids) {
				GameObject kc = clone(k.gameObject, map);
				kc.transform.par = c.transform;
				c.transform.kids.Add(kc.transform);
			}
			return c;
		}

		/// <summary>
		/// A script copies its public fields, as Unity serialises them; an engine component all of
		/// its own.
		/// </summary>
		static void copyfields(object from, object to, Dictionary<object, object> map) {
			// Private fields marked SerializeField are not copied, and public ones marked
			// NonSerialized are, unlike Unity's serialiser, which does the opposite for both.
			bool script = from is MonoBehaviour;
			BindingFlags bf = BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly | (script ? 0 : BindingFlags.NonPublic);
			for (Type t = from.GetType(); t != typeof(MonoBehaviour) && t != typeof(Component); t = t.BaseType) {
				foreach (FieldInfo f in t.GetFields(bf)) {
					f.SetValue(to, remap(f.GetValue(from), map));
				}
			}
		}

		static object remap(object v, Dictionary<object, object> map) {
			object n;
			if (v == null) {
				return null;
			} else if (v is Object && map.TryGetValue(v, out n)) {
				return n;
			} else if (v is Array) {
				Array a = (Array)((Array)v).Clone();
				for (int i = 0; i < a.Length; i++) {
					a.SetValue(remap(a.GetValue(i), map), i);
				}
				return a;
			} else if (v is IList) {
				IList l = (IList)Activator.CreateInstance(v.GetType());
				foreach (object o in (IList)v) {
					l.Add(remap(o, map));
				}
				return l;
			}
			return v;
		}

		/// <summary>
		/// The object goes at the end of the frame.
		/// </summary>
		public static void Destroy(Object obj) {
			// Only a GameObject is accepted, because of the cast, unlike Unity, where Destroy can
			// also remove a single component.
			Player.dying.Add((GameObject)obj);
		}

		public static T FindObjectOfType<T>() where T : Object {
			foreach (GameObject g in Player.objs) {
				if (g.activeIn) {
					foreach (Component c in g.comps) {
						if (c is T) {
							return (T)(object)c;
						}
					}
				}
			}
			return null;
		}
	}

	public sealed class GameObject : Object {
		public string tag = "Untagged";
		internal bool self = true, keep;
		internal List<Component> comps = new List<Component>();
		public Transform transform;

		public GameObject(string name) {
			this.name = name;
			transform = new Transform();
			transform.gameObject = this;
			comps.Add(transform);
			Player.objs.Add(this);
		}

		public bool activeSelf { get { return self; } }
		internal bool activeIn { get { return self && !destroyed && (transform.par == null || transform.par.gameObject.activeIn); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }

		public void SetActive(bool value) {
			bool was = activeIn;
			self = value;
			if (was != activeIn) {
				Player.Tree(this, activeIn);
			}
		}

		public T GetComponent<T>() where T : Component {
			foreach (Component c in comps) {
				if (c is T) {
					return (T)c;
				}
			}
			return null;
		}

		/// <summary>
		/// Like Unity's serialiser, a new script gets empty strings, arrays and lists for its unset
		/// public fields; a TextMesh brings its renderer.
		/// </summary>
		public T AddComponent<T>() where T : Component, new() {
			T c = new T();
			c.gameObject = this;
			comps.Add(c);
			if (c is TextMesh) {
				AddComponent<Renderer>();
			}
			MonoBehaviour m = c as MonoBehaviour;
			if (m != null) {
				foreach (FieldInfo f in typeof(T).GetFields(BindingFlags.Instance | BindingFlags.Public)) {
					Type ft = f.FieldType;
					if (f.GetValue(c) != null) {
						continue;
					} else if (ft == typeof(string)) {
						f.SetValue(c, string.Empty);
					} else if (ft.IsArray) {
						f.SetValue(c, Array.CreateInstance(ft.GetElementType(), 0));
					} else if (ft.IsGenericType && ft.GetGenericTypeDefinition() == typeof(List<>)) {
						f.SetValue(c, Activator.CreateInstance(ft));
					}
				}
				if (activeIn) {
					Player.Wake(m);
				}
			}
			return c;
		}

		/// <summary>
		/// Calls the method on every script of the object, at any access level.
		/// </summary>
		public void SendMessage(string methodName) {
			// A message that no script receives is passed over without any error, unlike Unity,
			// where SendMessage's default options log one.
			foreach (Component c in comps.ToArray()) {
				if (c is MonoBehaviour) {
					Player.Call((MonoBehaviour)c, methodName);
				}
			}
		}

		public static GameObject[] FindGameObjectsWithTag(string tag) {
			return Player.objs.FindAll(g => g.tag == tag && g.activeIn).ToArray();
		}

		public static GameObject FindGameObjectWithTag(string tag) {
			return Player.objs.Find(g => g.tag == tag && g.activeIn);
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public Renderer renderer { get { return gameObject.renderer; } }
		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
		public bool CompareTag(string tag) { return gameObject.tag == tag; }
	}
}
