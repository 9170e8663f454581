/*
 * Each time the pooled popup is enabled, it starts almost transparent, moves by (0,-50,0) from
 * where it is over 1 s, fades to opaque white over 0.9 s, and then recycles itself after 1 s.
 */
using UnityEngine;
using System.Collections;
using Holoville.HOTween;

public class plusbm : MonoBehaviour {
	private SpriteRenderer spr;
	// Use this for initialization
	public plusbm(){
	}
	void Awake () {
		spr=GetComponent<SpriteRenderer>();
	}
	
	void Start(){
	
	}
	void OnEnable(){
		spr.color=new Color(1f,1f,1f,0.1f);
		HOTween.To(transform,1f,"position",new Vector3(0f,-50f,0f),true);
		HOTween.To(spr,0.9f,"color",Color.white);
		StartCoroutine(zzz());
	}
	IEnumerator zzz(){
		yield return new WaitForSeconds(1f);
		gameObject.Recycle();
	}
	// Update is called once per frame
	void Update () {
	}
}
