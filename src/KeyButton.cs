/*
 * Each click sends "ok", "erase" or this key's letter to the owning keyboard. Every frame, a
 * letter key shows its letter on its TextMesh; command keys keep their own text.
 */
using UnityEngine;

public class KeyButton : MonoBehaviour {

	public char huruf;
	public bool IsOkButton,erase;
	public keyboard parkey;
	private TextMesh tm;
	
	void Start () {
		tm = GetComponent<TextMesh>();
	}
	
	void OnMouseDown(){
		if(IsOkButton){
			parkey.keyinput("ok");
		}else if(erase){
			parkey.keyinput("erase");
		}else{
			parkey.keyinput(huruf.ToString());
		}

	}//onmousedown
	
	// Update is called once per frame
	void Update () {
	
		if(!IsOkButton && !erase){
			tm.text = huruf.ToString();
		}
		
	}
}
