using UnityEngine;

/// <summary>
/// Moves the ship toward the held mouse pointer at the speed the options slider saved.
/// </summary>
public class MoveShip : MonoBehaviour {
	public float speed;
	private bool mati;
	public MoveShip(){
	}
	void Start () {
		speed=PlayerPrefs.GetFloat("mov",142f);
	}
	public void ded(){
		mati=true;
	}
	// Update is called once per frame
	void Update () {
		if(!mati && Input.GetMouseButton(0)){
			Vector3 tg=Camera.main.ScreenToWorldPoint(Input.mousePosition);
			tg.z=transform.position.z;
			transform.position=Vector3.MoveTowards(transform.position,tg,speed*Time.deltaTime);
		}
	}
}
