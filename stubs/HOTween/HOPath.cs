// Replacement for HOTween's path component: the waypoints a path tween moves through.
using UnityEngine;
using Holoville.HOTween.Plugins;

namespace Holoville.HOTween.Path {
	public class HOPath : MonoBehaviour {
		public Vector3[] waypoints;

		public PlugVector3Path MakePlugVector3Path() {
			return new PlugVector3Path(waypoints);
		}
	}
}
