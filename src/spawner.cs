/*
 * Spawns enn in rounds. Each round picks a start position, either on this object or from xpos and
 * ypos, each fixed at its x or random between its x and y. It then spawns jml copies, each offset
 * by jarak times its index and rotated by angle plus angle_plus times its index, waiting delay
 * seconds after each one. counter counts the rounds left: after a round it waits counterdelay and
 * repeats, and when counter reaches zero or below, the spawner destroys itself unless dondestroy
 * is set. lenn keeps the last object spawned.
 */
using UnityEngine;
using System.Collections;

public class spawner : MonoBehaviour {
	public GameObject enn;
	public float awaldelay;
	public bool donpool;
	public bool spawnonme;
	public Vector2 xpos;
	public bool randx;
	public Vector2 ypos;
	public bool randy;
	public float delay;
	public int jml=1;
	public float angle;
	public float angle_plus;
	public Vector3 jarak;
	public int counter;
	public float counterdelay;
	public GameObject lenn;
	public bool dondestroy;
	// Use this for initialization
	public spawner(){
	}
	void Start () {
		if(!donpool){
			enn.CreatePool();
		}
		if(awaldelay>0){
			StartCoroutine("awal");
		}else{
			StartCoroutine(goo());
		}
	}
	IEnumerator awal(){
		yield return new WaitForSeconds(awaldelay);
		StartCoroutine(goo());
	}
	IEnumerator goo(){
		Vector3 pos=new Vector3();
		if(spawnonme){
			pos=transform.position;
		}else{
			if(randx){
				pos.x=Random.Range(xpos.x,xpos.y);
			}else{
				pos.x=xpos.x;
			}
			if(randy){
				pos.y=Random.Range(ypos.x,ypos.y);
			}else{
				pos.y=ypos.x;
			}
		}
		for(int i=0;i<jml;i++){
			if(spawnonme){
				pos=transform.position;
			}
			Vector3 backg = pos+(jarak*i);
			if(angle==0 && angle_plus==0){
				lenn=enn.Spawn(backg,Quaternion.identity);
			}else{
				lenn=enn.Spawn(backg,Quaternion.Euler(new Vector3(0,0,angle+(angle_plus*i))));
			}
			yield return new WaitForSeconds(delay);
		}
		counter-=1;
		if(counter<=0){
			if(!dondestroy){
				Destroy(gameObject);
			}
		}else{
			yield return new WaitForSeconds(counterdelay);
			StartCoroutine(goo());
		}
	}
	// Update is called once per frame
	void Update () {
	}
}
