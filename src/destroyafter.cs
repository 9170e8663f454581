/*
 * Recycles the object delay seconds after each enable. With istrail, it first tints the sprite
 * mycolor and, 0.12 s later, tweens it to white over gradtime. That tween is killed on disable and
 * before recycling.
 */
using UnityEngine;
using System.Collections;
using Holoville.HOTween;

public class destroyafter : MonoBehaviour
{
	public float delay;
	public bool istrail;
	public Color mycolor;
	public float gradtime;

	private Tweener mytween;

	// Use this for initialization
	void Start ()
	{
	}

	void OnEnable(){
		if(istrail){
			GetComponent<SpriteRenderer>().color = mycolor;
			StartCoroutine("clr");
		}
		StartCoroutine("tes");
	}

	private IEnumerator clr(){
		yield return new WaitForSeconds(0.12f);
		mytween = HOTween.To(GetComponent<SpriteRenderer>(),gradtime,"color",Color.white);
	}

	private IEnumerator tes(){
		yield return new WaitForSeconds(delay);
		if(mytween!=null){
			mytween.Kill();
		}
		gameObject.Recycle();
	}

	void OnDisable(){
		if(mytween!=null){
			mytween.Kill();
		}
	}

	// Update is called once per frame
	void Update ()
	{
	
	}
}
