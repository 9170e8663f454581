using UnityEngine;

public class tombol : MonoBehaviour {
	public Signal onpress;
	// Use this for initialization
	public tombol(){
	}
	void Start () {
	}
	
	void OnMouseDown(){
	}
	/// <summary>
	/// Axis-aligned test against renderer bounds, edges excluded.
	/// </summary>
	bool cekin(Vector3 p){
		Vector3 lb=transform.position-renderer.bounds.extents;
		Vector3 ru= transform.position+renderer.bounds.extents;
		if(p.x>lb.x && p.x<ru.x && p.y>lb.y && p.y<ru.y){
			return true;
		}
		return false;
	}
	// Update is called once per frame
	void Update () {
		// A touch is also reported as a mouse press, so the mouse counts only while no finger is down.
		foreach(Touch t in Input.touches){
			if(t.phase==TouchPhase.Began){
				Vector3 p = Camera.main.ScreenToWorldPoint(new  Vector3(t.position.x,t.position.y,0));
				if(cekin(p)){ onpress.Invoke();}
			}
		}
		if(Input.touches.Length==0 && Input.GetMouseButtonDown(0)){
			Vector3 p = Camera.main.ScreenToWorldPoint(Input.mousePosition);
			if(cekin(p))onpress.Invoke();
		}
	}
}
