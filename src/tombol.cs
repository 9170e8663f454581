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
		// Touch and mouse are both checked, so one press may fire twice on devices reporting both.
		foreach(Touch t in Input.touches){
			if(t.phase==TouchPhase.Began){
				Vector3 p = Camera.main.ScreenToWorldPoint(new  Vector3(t.position.x,t.position.y,0));
				if(cekin(p)){ onpress.Invoke();}
			}
		}
		if(Input.GetMouseButtonDown(0)){
			Vector3 p = Camera.main.ScreenToWorldPoint(Input.mousePosition);
			if(cekin(p))onpress.Invoke();
		}
	}
}
