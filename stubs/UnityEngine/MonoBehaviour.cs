// Stand-in for Unity's MonoBehaviour: coroutines by enumerator or by name, Invoke and its kin.
using System;
using System.Collections;

namespace UnityEngine {
	public class MonoBehaviour : Component {
		internal bool awoken, live, started;

		public Coroutine StartCoroutine(IEnumerator routine) {
			return Player.Run(this, routine, null);
		}

		public Coroutine StartCoroutine(string methodName) {
			return Player.Run(this, (IEnumerator)Player.Call(this, methodName), methodName);
		}

		public void StopCoroutine(string methodName) {
			Player.routines.ForEach(c => c.done |= c.owner == this && c.name == methodName);
		}

		public void StopAllCoroutines() {
			Player.routines.ForEach(c => c.done |= c.owner == this);
		}

		public void Invoke(string methodName, float time) {
			InvokeRepeating(methodName, time, 0);
		}

		public void InvokeRepeating(string methodName, float time, float repeatRate) {
			Player.invokes.Add(new Player.Pending { owner = this, name = methodName, at = Player.now + time, every = repeatRate });
		}

		public void CancelInvoke(string methodName) {
			Player.invokes.RemoveAll(v => v.owner == this && v.name == methodName);
		}
	}

	public sealed class Coroutine {
		internal MonoBehaviour owner;
		internal string name;
		internal IEnumerator it;
		internal object wait;
		internal double at;
		internal int frame;
		internal bool done;
	}

	public sealed class WaitForSeconds {
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	/// <summary>
	/// Only a marker here; in Unity it makes the script's messages run in the editor as well.
	/// </summary>
	public sealed class ExecuteInEditMode : Attribute {
	}
}
