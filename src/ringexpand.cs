/*
 * Each time the pooled ring is enabled, it restarts at scale sizeawal, grows to size over delay
 * seconds, and recycles itself once that same delay has passed.
 */
using UnityEngine;
using System.Collections;
using Holoville.HOTween;
public class ringexpand : MonoBehaviour {
	public float delay;
	public float size;
	public float sizeawal=0.1f;
	// Use this for initialization
	public ringexpand(){
	}
	void Start () {
	}
	void OnEnable(){
		transform.localScale=new Vector3(sizeawal,sizeawal,1f);
		HOTween.To(transform,delay,"localScale",new Vector3(size,size,1f));
		StartCoroutine("z");
	}
	IEnumerator z(){
		yield return new WaitForSeconds(delay);
		gameObject.Recycle();
	}
	// Update is called once per frame
	void Update () {
	}
}
