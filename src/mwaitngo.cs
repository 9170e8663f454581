using UnityEngine;
using System.Collections;

public class mwaitngo : MonoBehaviour {
	public float delay;
	public string namalevel;
	// Use this for initialization
	public mwaitngo(){
	}
	void Start () {
		StartCoroutine(egeg());
	}

	/// <summary>
	/// Waits delay seconds, then loads the scene named namalevel; a zero delay still yields one
	/// wait.
	/// </summary>
	IEnumerator egeg(){
		yield return new WaitForSeconds(delay);
		Application.LoadLevel(namalevel);
	}

	// Update is called once per frame
	void Update () {
		
	}
}
