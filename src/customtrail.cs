/*
 * After each enable, waits 0.2 s and then spawns Otrm at posz every jrktrail seconds. It keeps at
 * most jmltrail in gg by recycling the oldest, if it is still active, and dropping it from the
 * list.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class customtrail : MonoBehaviour
{
	public GameObject Otrm;
	public float jrktrail;
	public Transform posz;
	public int jmltrail=3;

	// Use this for initialization
	void Start ()
	{
		Otrm.CreatePool();
	}

	void OnEnable(){
		StartCoroutine("z");
	}

	public List<GameObject> gg = new List<GameObject>();

	private IEnumerator z(){
		yield return new WaitForSeconds(0.2f);
		StartCoroutine("tes");
	}

	private IEnumerator tes(){
		GameObject g = Otrm.Spawn(posz.position);
		gg.Add(g);
		if(gg.Count > jmltrail){
			if(gg[0].activeSelf){
				gg[0].Recycle();
			}
			gg.RemoveAt(0);
		}
		yield return new WaitForSeconds(jrktrail);
		StartCoroutine("tes");
	}

	// Update is called once per frame
	void Update ()
	{

	}
}
