using UnityEngine;

public class sound_s : MonoBehaviour {
	private manager mgr;
	// Use this for initialization
	public sound_s(){
	}
	void Start () {
		mgr=FindObjectOfType<manager>();
	}
	
	// Update is called once per frame
	void Update () {
		// Mirrors the global mute flag onto this AudioSource each frame.
		if(GetComponent<AudioSource>()){
			AudioSource aa= GetComponent<AudioSource>();
			if(aa.mute!=menumanager.ismute){
				aa.mute=menumanager.ismute;
			}
		}
	}
}
