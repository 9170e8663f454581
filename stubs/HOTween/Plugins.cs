// Replacement for HOTween's plugins: how a tween turns its progress into a value, for plain values, z turns, rotations and paths.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Holoville.HOTween.Plugins.Core {
	public abstract class TweenPlugin {
		internal bool relative;
		internal object target;
		internal abstract void Begin(object start);
		internal abstract object At(float f);
		internal virtual float Length() { return 0; }
	}

	/// <summary>
	/// A float, Vector3 or Color moved in a straight line.
	/// </summary>
	internal class PlugValue : TweenPlugin {
		object end, a, b;

		internal PlugValue(object end) { this.end = end; }

		internal override void Begin(object start) {
			a = start;
			b = !relative ? end : end is float ? (float)start + (float)end : (object)((Vector3)start + (Vector3)end);
		}

		internal override object At(float f) {
			if (a is float) {
				return (float)a + ((float)b - (float)a) * f;
			} else if (a is Vector3) {
				return (Vector3)a + ((Vector3)b - (Vector3)a) * f;
			}
			Color x = (Color)a, y = (Color)b;
			return new Color(x.r + (y.r - x.r) * f, x.g + (y.g - x.g) * f, x.b + (y.b - x.b) * f, x.a + (y.a - x.a) * f);
		}

		internal override float Length() {
			return a is float ? Math.Abs((float)b - (float)a) : a is Vector3 ? ((Vector3)b - (Vector3)a).magnitude : 0;
		}
	}
}

namespace Holoville.HOTween.Plugins {
	using Holoville.HOTween.Plugins.Core;

	/// <summary>
	/// Tweens the z of eulerAngles.
	/// </summary>
	public class PlugVector3Z : TweenPlugin {
		float z, from, to;
		Vector3 start;

		public PlugVector3Z(float z, bool relative) {
			this.z = z;
			this.relative = relative;
		}

		internal override void Begin(object s) {
			start = (Vector3)s;
			from = start.z;
			to = relative ? from + z : z;
		}

		internal override object At(float f) {
			return new Vector3(start.x, start.y, from + (to - from) * f);
		}
	}

	/// <summary>
	/// Turns a rotation about z to the given angles, the short way round.
	/// </summary>
	public class PlugQuaternion : TweenPlugin {
		Vector3 end;
		float from, turn;

		public PlugQuaternion(Vector3 euler) { end = euler; }

		internal override void Begin(object s) {
			from = ((Quaternion)s).z;
			turn = ((end.z - from) % 360 + 540) % 360 - 180;
		}

		internal override object At(float f) {
			return Quaternion.Euler(new Vector3(0, 0, from + turn * f));
		}
	}

	/// <summary>
	/// Moves along straight lines through the waypoints, from the start position first; a relative
	/// path is offset by it.
	/// </summary>
	public class PlugVector3Path : TweenPlugin {
		Vector3[] waypoints;
		List<Vector3> pts = new List<Vector3>();
		bool orient;
		float last;

		internal PlugVector3Path(Vector3[] waypoints) { this.waypoints = waypoints; }

		public PlugVector3Path Is2D(bool on) { return this; }

		public PlugVector3Path OrientToPath() {
			orient = true;
			return this;
		}

		internal override void Begin(object s) {
			Vector3 start = (Vector3)s;
			pts.Add(start);
			foreach (Vector3 w in waypoints) {
				pts.Add(relative ? start + w : w);
			}
		}

		internal override float Length() {
			float l = 0;
			for (int i = 1; i < pts.Count; i++) {
				l += Vector3.Distance(pts[i - 1], pts[i]);
			}
			return l;
		}

		/// <summary>
		/// With OrientToPath the object's x axis points the way it travels.
		/// </summary>
		internal override object At(float f) {
			float d = f * Length();
			int i = 1;
			while (i < pts.Count - 1 && d > Vector3.Distance(pts[i - 1], pts[i])) {
				d -= Vector3.Distance(pts[i - 1], pts[i]);
				i++;
			}
			Vector3 seg = pts[i] - pts[i - 1];
			if (orient && f != last) {
				float dir = f > last ? 1 : -1;
				((Transform)target).eulerAngles = new Vector3(0, 0, Mathf.Atan2(seg.y * dir, seg.x * dir) * Mathf.Rad2Deg);
			}
			last = f;
			float len = seg.magnitude;
			return len > 0 ? pts[i - 1] + seg * (d / len) : pts[i];
		}
	}
}
