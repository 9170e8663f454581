// Stand-in for the Unity player loop: scene objects, messages, coroutines, invokes, triggers, mouse messages and scene loads.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {
	internal static class Player {
		internal class Pending {
			internal MonoBehaviour owner;
			internal string name;
			internal double at;
			internal float every;
		}

		internal static List<GameObject> objs = new List<GameObject>();
		internal static List<GameObject> dying = new List<GameObject>();
		internal static List<Coroutine> routines = new List<Coroutine>();
		internal static List<Pending> invokes = new List<Pending>();
		internal static int errors;
		internal static double now;
		internal static int frame;
		internal static bool building;
		static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();
		static GameObject dragged;
		static Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();

		static MethodInfo find(Type type, string name, int args) {
			MethodInfo mi;
			if (!methods.TryGetValue((type, name, args), out mi)) {
				for (Type t = type; mi == null && t != typeof(MonoBehaviour); t = t.BaseType) {
					foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
						if (m.Name == name && m.GetParameters().Length == args) {
							mi = m;
						}
					}
				}
				methods[(type, name, args)] = mi;
			}
			return mi;
		}

		/// <summary>
		/// Runs a message if the script has it; as in Unity, an error is reported and the frame goes on.
		/// </summary>
		internal static object Call(MonoBehaviour m, string name, params object[] args) {
			MethodInfo mi = find(m.GetType(), name, args.Length);
			try {
				return mi == null ? null : mi.Invoke(m, args);
			} catch (TargetInvocationException e) {
				report(e.InnerException);
				return null;
			}
		}

		static void report(Exception e) {
			errors++;
			Console.Error.WriteLine(e);
		}

		static void send(GameObject g, string name, params object[] args) {
			foreach (Component c in g.comps.ToArray()) {
				MonoBehaviour m = c as MonoBehaviour;
				if (m != null && m.live) {
					Call(m, name, args);
				}
			}
		}

		internal static void Wake(MonoBehaviour m) {
			if (building || !m.gameObject.activeIn) {
				return;
			}
			if (!m.awoken) {
				m.awoken = true;
				Call(m, "Awake");
			}
			if (!m.live && m.gameObject.activeIn) {
				m.live = true;
				Call(m, "OnEnable");
			}
		}

		/// <summary>
		/// Sends Awake and OnEnable, or OnDisable, through an object and its active children.
		/// </summary>
		internal static void Tree(GameObject g, bool on) {
			foreach (Component c in g.comps.ToArray()) {
				MonoBehaviour m = c as MonoBehaviour;
				if (m == null) {
				} else if (on) {
					Wake(m);
				} else if (m.live) {
					m.live = false;
					Call(m, "OnDisable");
					m.StopAllCoroutines();
				}
			}
			foreach (Transform k in g.transform.kids.ToArray()) {
				if (k.gameObject.self) {
					Tree(k.gameObject, on);
				}
			}
		}

		internal static Coroutine Run(MonoBehaviour m, System.Collections.IEnumerator it, string name) {
			Coroutine c = new Coroutine { owner = m, name = name, it = it };
			routines.Add(c);
			step(c);
			return c;
		}

		/// <summary>
		/// Runs a coroutine to its next yield; one that ends resumes those waiting on it.
		/// </summary>
		static void step(Coroutine c) {
			bool more;
			try {
				more = c.it.MoveNext();
			} catch (Exception e) {
				report(e);
				more = false;
			}
			if (c.done) {
				return;
			}
			if (!more) {
				c.done = true;
				foreach (Coroutine p in routines.ToArray()) {
					if (!p.done && p.wait == c) {
						step(p);
					}
				}
				return;
			}
			c.wait = c.it.Current;
			c.frame = frame;
			WaitForSeconds w = c.wait as WaitForSeconds;
			if (w != null) {
				c.at = now + w.seconds - 1e-6;
			}
		}

		static bool ready(Coroutine c) {
			Coroutine k = c.wait as Coroutine;
			return c.frame < frame && (k != null ? k.done : !(c.wait is WaitForSeconds) || now >= c.at);
		}

		static List<T> live<T>() where T : Component {
			List<T> l = new List<T>();
			foreach (GameObject g in objs) {
				if (g.activeIn) {
					foreach (Component c in g.comps) {
						if (c is T) {
							l.Add((T)c);
						}
					}
				}
			}
			return l;
		}

		/// <summary>
		/// One frame: Start, Update, due coroutines and invokes, triggers, mouse messages, then the
		/// destroys and the scene load that wait for its end.
		/// </summary>
		internal static void Frame() {
			frame++;
			// Each frame counts as exactly a sixtieth of a second times the time scale, unlike
			// Unity, which measures the real time between frames.
			Time.deltaTime = Time.timeScale / 60f;
			now += Time.deltaTime;
			List<MonoBehaviour> ms = live<MonoBehaviour>();
			foreach (MonoBehaviour m in ms) {
				if (m.live && !m.started) {
					m.started = true;
					Call(m, "Start");
				}
			}
			foreach (MonoBehaviour m in ms) {
				if (m.live && m.started) {
					Call(m, "Update");
				}
			}
			foreach (Coroutine c in routines.ToArray()) {
				c.done |= c.owner.destroyed;
				if (!c.done && ready(c)) {
					step(c);
				}
			}
			routines.RemoveAll(c => c.done);
			foreach (Pending v in invokes.ToArray()) {
				if (v.owner.destroyed) {
					invokes.Remove(v);
				} else if (now >= v.at - 1e-6 && invokes.Contains(v)) {
					if (v.every > 0) {
						v.at += v.every;
					} else {
						invokes.Remove(v);
					}
					Call(v.owner, v.name);
				}
			}
			triggers();
			mouse();
			while (dying.Count > 0) {
				GameObject g = dying[0];
				dying.RemoveAt(0);
				kill(g);
			}
			objs.RemoveAll(g => g.destroyed);
			Input.keys.Clear();
			if (Application.next != null) {
				string n = Application.next;
				Application.next = null;
				Load(n);
			}
		}

		/// <summary>
		/// Each pair of colliders that starts to overlap, one of them listening, tells both objects.
		/// </summary>
		static void triggers() {
			List<Collider2D> cs = live<Collider2D>();
			bool[] ear = cs.ConvertAll(c => c.gameObject.comps.Exists(k => k is MonoBehaviour && find(k.GetType(), "OnTriggerEnter2D", 1) != null)).ToArray();
			HashSet<(Collider2D, Collider2D)> on = new HashSet<(Collider2D, Collider2D)>();
			List<(Collider2D, Collider2D)> fresh = new List<(Collider2D, Collider2D)>();
			for (int i = 0; i < cs.Count; i++) {
				for (int j = i + 1; j < cs.Count; j++) {
					Collider2D a = cs[i], b = cs[j];
					// Any two circles within reach count, unlike Unity, which also needs a trigger
					// collider and a Rigidbody2D; no stay or exit message is ever sent.
					if ((ear[i] || ear[j]) && a.gameObject != b.gameObject && Vector2.Distance(a.transform.position, b.transform.position) <= a.reach + b.reach) {
						on.Add((a, b));
						if (!touching.Contains((a, b))) {
							fresh.Add((a, b));
						}
					}
				}
			}
			touching = on;
			foreach ((Collider2D a, Collider2D b) in fresh) {
				send(a.gameObject, "OnTriggerEnter2D", b);
				send(b.gameObject, "OnTriggerEnter2D", a);
			}
		}

		static void mouse() {
			if (Input.down) {
				Vector3 p = Camera.main.ScreenToWorldPoint(Input.mousePosition);
				// The first collider in the scene list under the pointer is taken, not the front
				// one that Unity's raycast would pick.
				Collider2D hit = live<Collider2D>().Find(c => Vector2.Distance(c.transform.position, p) <= c.reach);
				dragged = hit ? hit.gameObject : null;
				if (dragged) {
					send(dragged, "OnMouseDown");
				}
			}
			if (!Input.held) {
				dragged = null;
			} else if (dragged && dragged.activeIn) {
				send(dragged, "OnMouseDrag");
			}
		}

		/// <summary>
		/// No OnDestroy message is sent to the scripts, unlike Unity.
		/// </summary>
		static void kill(GameObject g) {
			if (g.destroyed) {
				return;
			}
			if (g.activeIn) {
				Tree(g, false);
			}
			mark(g);
			if (g.transform.par != null) {
				g.transform.par.kids.Remove(g.transform);
			}
		}

		static void mark(GameObject g) {
			g.destroyed = true;
			g.comps.ForEach(c => c.destroyed = true);
			g.transform.kids.ForEach(k => mark(k.gameObject));
		}

		/// <summary>
		/// Destroys the scene, runs the setup registered under the name, then awakes what it built.
		/// </summary>
		internal static void Load(string name) {
			foreach (GameObject g in objs.ToArray()) {
				if (g.transform.par == null && !g.keep) {
					kill(g);
				}
			}
			objs.RemoveAll(g => g.destroyed);
			touching.Clear();
			dragged = null;
			Application.loadedLevelName = name;
			building = true;
			Application.scenes[name]();
			building = false;
			foreach (GameObject g in objs.ToArray()) {
				if (g.activeIn) {
					foreach (Component c in g.comps.ToArray()) {
						if (c is MonoBehaviour) {
							Wake((MonoBehaviour)c);
						}
					}
				}
			}
		}
	}
}
