// Stand-in for Unity's Transform: a 2D hierarchy where children move, turn about z and scale with their parent.
using System;
using System.Collections.Generic;

namespace UnityEngine {
	public sealed class Transform : Component {
		internal Transform par;
		internal List<Transform> kids = new List<Transform>();
		internal Vector3 lp, ls = new Vector3(1, 1, 1);
		internal float la;

		public Vector3 localPosition { get { return lp; } set { lp = value; } }
		public Vector3 localScale { get { return ls; } set { ls = value; } }
		public int childCount { get { return kids.Count; } }
		public Transform GetChild(int index) { return kids[index]; }

		internal float angle { get { return par == null ? la : par.angle + la; } }
		internal Vector3 lossy { get { return par == null ? ls : mul(par.lossy, ls); } }

		public Vector3 position {
			get { return par == null ? lp : par.position + turn(mul(par.lossy, lp), par.angle); }
			set { lp = par == null ? value : div(turn(value - par.position, -par.angle), par.lossy); }
		}

		/// <summary>
		/// Only turns about z exist here: the getter always gives 0 for x and y, and the setter
		/// ignores them, unlike Unity, whose eulerAngles hold and set all three axes.
		/// </summary>
		public Vector3 eulerAngles {
			get { return new Vector3(0, 0, ((angle % 360) + 360) % 360); }
			set { la = value.z - (par == null ? 0 : par.angle); }
		}

		public Quaternion rotation {
			get { return Quaternion.Euler(eulerAngles); }
			set { eulerAngles = new Vector3(0, 0, value.z); }
		}

		/// <summary>
		/// Setting the parent keeps the world position, turn and scale.
		/// </summary>
		public Transform parent {
			get { return par; }
			set {
				Vector3 p = position, s = lossy;
				float a = angle;
				bool was = gameObject.activeIn;
				if (par != null) {
					par.kids.Remove(this);
				}
				par = value;
				if (par != null) {
					par.kids.Add(this);
				}
				position = p;
				la = a - (par == null ? 0 : par.angle);
				ls = par == null ? s : div(s, par.lossy);
				if (was != gameObject.activeIn) {
					Player.Tree(gameObject, !was);
				}
			}
		}

		/// <summary>
		/// Moves along the object's own axes.
		/// </summary>
		public void Translate(Vector3 translation) {
			position = position + turn(translation, angle);
		}

		internal static Vector3 turn(Vector3 v, float deg) {
			double r = deg * Math.PI / 180, c = Math.Cos(r), s = Math.Sin(r);
			return new Vector3((float)(v.x * c - v.y * s), (float)(v.x * s + v.y * c), v.z);
		}

		static Vector3 mul(Vector3 a, Vector3 b) { return new Vector3(a.x * b.x, a.y * b.y, a.z * b.z); }
		static Vector3 div(Vector3 a, Vector3 b) { return new Vector3(a.x / b.x, a.y / b.y, a.z / b.z); }
	}
}
