using UnityEngine;
using System.Collections;

/// <summary>
/// Signed-in user and score table on Game Jolt; hiscore holds the table last fetched.
/// </summary>
public class GameJoltAPIManager : MonoBehaviour {
	public string userName;
	public int hiscoretable;
	public GJScore[] hiscore;
	public GameJoltAPIManager(){
	}
	/// <summary>
	/// The table comes a frame later, as from the server, so the scene has started when it shows.
	/// </summary>
	public void OnShowLeaderboard(){
		StartCoroutine(getscores());
	}
	IEnumerator getscores(){
		yield return null;
		hiscore=GJAPI.Scores.Get((uint)hiscoretable);
		FindObjectOfType<showhiscore>().show();
	}
	public void delayshow(){
		Invoke("OnShowLeaderboard",1f);
	}
}
