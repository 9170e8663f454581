/*
 * On each enable, restores full opacity, swaps the sprite alpha between 1 and 0.5 every delay
 * seconds, and after dedtimer seconds stops the swapping and makes the sprite fully transparent.
 */
using UnityEngine;
using System.Collections;

public class flashing : MonoBehaviour {

	public float delay,dedtimer;
	private SpriteRenderer sprr;
	private Color clr;
	
	void Awake(){
		sprr = GetComponent<SpriteRenderer>();
		clr = sprr.color;
	}

	void Start () {
	
	}
	
	void OnEnable(){
		clr.a = 1;
		sprr.color = clr;
		StartCoroutine("f");
		Invoke("brenti",dedtimer);
	}

	void OnDisable () {
	}
	
	IEnumerator f() {
		if(sprr.color.a == 1){
			clr.a = 0.5f;
			sprr.color = clr;
		}else{
			clr.a = 1;
			sprr.color = clr;
		}
		yield return new WaitForSeconds(delay);
		// f restarts itself by name, so StopCoroutine("f") in brenti can end the chain.
		StartCoroutine("f");
	}
	
	void brenti(){
		StopCoroutine("f");
		clr.a = 0;
		sprr.color = clr;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
