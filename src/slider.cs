/*
 * Loads the saved distance from minx under PlayerPrefs key "mov", defaulting to 142. While
 * dragged, it clamps the pointer x between minx and maxx and saves the new distance.
 */
using UnityEngine;

public class slider : MonoBehaviour {
	public float minx;
	public float maxx;
	public float jml;
	// Use this for initialization
	public slider(){
	}
	void Start () {
		jml=PlayerPrefs.GetFloat("mov",142f);
		Vector3 pp=transform.localPosition;
		pp.x=jml+minx;
		transform.localPosition=pp;
	}
	void OnMouseDrag(){
		Vector3 ppm=Camera.main.ScreenToWorldPoint(Input.mousePosition);
		Vector3 pp=transform.localPosition;
		pp.x=Mathf.Clamp(ppm.x,minx,maxx);
		transform.localPosition=pp;
		jml=pp.x-minx;
		PlayerPrefs.SetFloat("mov",jml);
	}
	// Update is called once per frame
	void Update () {
		
	}
}
