// Replacement for the HOTween tween library: linear tweens of fields and properties, run each frame by one hidden updater.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using Holoville.HOTween.Plugins.Core;

namespace Holoville.HOTween {
	public enum EaseType { Linear }

	public enum LoopType { Yoyo }

	public static class HOTween {
		static List<Tweener> tweens = new List<Tweener>();
		static GameObject updater;

		public static Tweener To(object target, float duration, string name, object value) {
			return To(target, duration, name, value, false);
		}

		public static Tweener To(object target, float duration, string name, object value, bool relative) {
			return To(target, duration, new TweenParms().Prop(name, value, relative));
		}

		public static Tweener To(object target, float duration, TweenParms parms) {
			if (!updater) {
				updater = new GameObject("HOTween");
				updater.keep = true;
				updater.AddComponent<Core.TweenUpdater>();
			}
			Tweener t = new Tweener(target, duration, parms);
			tweens.Add(t);
			return t;
		}

		public static List<Tweener> GetTweenersByTarget(object target, bool nested) {
			return tweens.FindAll(t => t.target == target && !t.killed);
		}

		internal static void Step() {
			foreach (Tweener t in tweens.ToArray()) {
				if (!t.Step(Time.deltaTime)) {
					tweens.Remove(t);
				}
			}
		}
	}

	/// <summary>
	/// The settings of a tween; one instance can start many tweens.
	/// </summary>
	public class TweenParms {
		internal List<(string name, object value, bool relative)> props = new List<(string, object, bool)>();
		internal bool speedBased, yoyo;
		internal int loops = 1;
		internal Action onComplete;

		public TweenParms Prop(string name, object value) { return Prop(name, value, false); }

		public TweenParms Prop(string name, object value, bool relative) {
			props.Add((name, value, relative));
			return this;
		}

		/// <summary>
		/// Linear is the only ease there is.
		/// </summary>
		public TweenParms Ease(EaseType ease) { return this; }
		public TweenParms SpeedBased() { speedBased = true; return this; }
		public TweenParms OnComplete(Action callback) { onComplete = callback; return this; }

		public TweenParms Loops(int count, LoopType type) {
			loops = count;
			yoyo = type == LoopType.Yoyo;
			return this;
		}
	}

	public class Tweener {
		internal object target;
		internal bool killed;
		bool paused, back;
		float duration, elapsed;
		TweenParms parms;
		List<(MemberInfo member, TweenPlugin plug)> props = new List<(MemberInfo, TweenPlugin)>();

		/// <summary>
		/// Reads the start values now; a speed-based duration is the units moved per second.
		/// </summary>
		internal Tweener(object target, float duration, TweenParms parms) {
			this.target = target;
			this.parms = parms;
			float length = 0;
			foreach ((string name, object value, bool relative) in parms.props) {
				Type t = target.GetType();
				MemberInfo m = (MemberInfo)t.GetProperty(name) ?? t.GetField(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				TweenPlugin plug = value as TweenPlugin ?? new PlugValue(value);
				plug.relative |= relative;
				plug.target = target;
				plug.Begin(get(m));
				length += plug.Length();
				props.Add((m, plug));
			}
			this.duration = parms.speedBased ? length / duration : duration;
		}

		object get(MemberInfo m) {
			return m is PropertyInfo ? ((PropertyInfo)m).GetValue(target) : ((FieldInfo)m).GetValue(target);
		}

		public void Kill() { killed = true; }
		public void Pause() { paused = true; }
		public void Play() { paused = false; }

		/// <summary>
		/// Turns the tween back toward its start, where it ends.
		/// </summary>
		public void Reverse(bool play) {
			back = !back;
			if (play) {
				paused = false;
			}
		}

		/// <summary>
		/// Advances the tween; false once it has ended, was killed or its target destroyed.
		/// </summary>
		internal bool Step(float dt) {
			UnityEngine.Object o = target as UnityEngine.Object;
			if (killed || (!ReferenceEquals(o, null) && !o)) {
				return false;
			}
			if (paused) {
				return true;
			}
			float total = parms.loops < 0 ? float.MaxValue : duration * parms.loops;
			elapsed = Math.Min(elapsed + (back ? -dt : dt), total);
			if (back && elapsed <= 0) {
				elapsed = 0;
				apply(0);
				return false;
			}
			int k = duration > 0 ? (int)(elapsed / duration) : 0;
			float f = duration > 0 ? elapsed / duration - k : 1;
			if (parms.loops > 0 && k >= parms.loops) {
				k = parms.loops - 1;
				f = 1;
			}
			apply(parms.yoyo && k % 2 == 1 ? 1 - f : f);
			if (elapsed >= total) {
				if (parms.onComplete != null) {
					parms.onComplete();
				}
				return false;
			}
			return true;
		}

		void apply(float f) {
			foreach ((MemberInfo m, TweenPlugin plug) in props) {
				object v = plug.At(f);
				if (m is PropertyInfo) {
					((PropertyInfo)m).SetValue(target, v);
				} else {
					((FieldInfo)m).SetValue(target, v);
				}
			}
		}
	}
}

namespace Holoville.HOTween.Core {
	/// <summary>
	/// The hidden behaviour that advances every tween once a frame, kept across scene loads.
	/// </summary>
	internal class TweenUpdater : MonoBehaviour {
		void Update() {
			HOTween.Step();
		}
	}
}
