using UnityEngine;

public class sounftex : MonoBehaviour {
	TextMesh tm; 
	// Use this for initialization
	public sounftex(){
	}
	void Start () {
		tm=GetComponent<TextMesh>();
	}
	
	// Update is called once per frame
	void Update () {
		// Label follows the global mute flag each frame.
		if(menumanager.ismute){
			tm.text="sound off";
		}else{
			tm.text="sound on";
		}
	}
}
