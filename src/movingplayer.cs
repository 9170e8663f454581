using UnityEngine;

/// <summary>
/// Empty component; it holds no fields and runs no Unity callbacks.
/// </summary>
public class movingplayer : MonoBehaviour {
	public movingplayer(){
	}
}
