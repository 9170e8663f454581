/*
 * Runs a level's spawn sequence after an initial delay. Each seq entry is either "index,delay",
 * which instantiates spwnr[index] and then waits, or a lone delay to wait out. goo handles one
 * entry and restarts itself for the next; after the last entry it sets cekakhir, and Update calls
 * mgr.selesai once no "en" object is left. A spawner whose enemy has enHP.bosses set pauses the
 * sequence: inboss is set after 3 s, and Update moves on only when no "en" object remains.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;

public class spawn_mgr : MonoBehaviour {
	public GameObject[] spwnr;
	public List<string> seq;
	public float delay;
	private string[] waves;
	public int curpos;
	public bool inboss;
	public bool cekakhir;
	public manager mgr;
	// Use this for initialization
	public spawn_mgr(){
	}
	void Start () {
		StartCoroutine(wwa());
	}
	IEnumerator wwa(){
		yield return new WaitForSeconds(delay);
		StartCoroutine("goo");
	}
	IEnumerator goo(){
		string arr=seq[curpos];
		waves = arr.Split(new char[]{','});
		bool skip=false;
		if(waves.Length>1){
			int spwnri = int.Parse(waves[0]);
			// The invariant culture makes "0.5" parse the same way whatever the device locale is.
			float delay = float.Parse(waves[1],CultureInfo.InvariantCulture);
			GameObject gobb= (GameObject)Instantiate(spwnr[spwnri]);
			spawner sp = gobb.GetComponent<spawner>();
			if(sp!=null){
				enHP bb = sp.enn.GetComponent<enHP>();
				if(bb!=null && bb.bosses){
					skip=true;
					StartCoroutine("wboss");
					StopCoroutine("goo");
				}else{
					yield return new WaitForSeconds(delay);
				}
			}else{
				yield return new WaitForSeconds(delay);
			}
		}else{
			float delay = float.Parse(waves[0],CultureInfo.InvariantCulture);
			yield return new WaitForSeconds(delay);
		}
		if(!skip && curpos<seq.Count-1){
			curpos+=1;
			StartCoroutine("goo");
		}else if(!skip && curpos>=seq.Count-1){
			cekakhir=true;
			
		}
	}
	IEnumerator wboss(){
		yield return new WaitForSeconds(3f);
		inboss=true;
	}
	IEnumerator delo(GameObject oo,float f){
		yield return new WaitForSeconds(f);
		Destroy(oo);
	}
	public void stopwave(){
		StopCoroutine("goo");
	}
	// Update is called once per frame
	void Update () {
		if(cekakhir){
			GameObject[] en=GameObject.FindGameObjectsWithTag("en");
			if(en.Length==0){
				cekakhir=false;
				mgr.selesai();
			}
		}
		if(inboss){
			GameObject[] en=GameObject.FindGameObjectsWithTag("en");
			if(en.Length==0 && curpos<seq.Count-1){
				curpos+=1;
				StartCoroutine("goo");
				inboss=false;
			}else if(en.Length==0){
				// After a boss in the last entry, cekakhir ends the level as after any last entry.
				inboss=false;
				cekakhir=true;
			}
		}
	}
}
