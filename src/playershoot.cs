/*
 * Fires the player's weapons on timers and manages bombs. While canshot is true and
 * manager.infreeze is false, Update adds up time and fires a fan of jml bullets every delay
 * seconds, with autotarget turning curangle toward the nearest "en" object. When jmlmisil is
 * positive, missiles fire every delaymisil seconds, and each gets that nearest enemy as its
 * target. Pressing Z calls bomb, which turns each "enbull" object into a coin and uses one bomb.
 * arr holds one icon per bomb, placed from poss in steps of jarak, and Start, addbomb and delbomb
 * keep it in step with jmlbomb.
 */
using UnityEngine;
using System.Collections.Generic;

public class playershoot : MonoBehaviour {
	public float delay;
	public float delaymisil;
	public GameObject coin;
	public GameObject bull;
	public GameObject misil;
	public int jml;
	public int jmlmisil;
	public int jmlbomb;
	public float angle;
	public float anglemisil;
	public bool canshot=false;
	public float curangle;
	public bool autotarget;
	public float ptime;
	public float ptime2;
	public GameObject bicon;
	public GameObject bombring;
	public Transform poss;
	public float jarak;
	private List<GameObject> arr=new List<GameObject>();
	// Use this for initialization
	void Start () {
		bull.CreatePool();
		misil.CreatePool();
		coin.CreatePool();
		bicon.CreatePool();
		bombring.CreatePool();
		int ll=jmlbomb;
		for(int i=0;i<ll;i++){
			Vector3 bb=poss.position;
			bb.x+=i*jarak;
			GameObject go=bicon.Spawn(bb);
			arr.Add(go);
		}
	}
	void shoot(){
		// The fan spans angle degrees centred on curangle: with jml 3 and angle 14 the step is 7,
		// so the shots go at -7, 0 and +7 around curangle.
		float ex = angle/(jml-1);
		float zzangle=curangle-(angle/2);
		for(int i=0;i<jml;i++){
			bull.Spawn(transform.position,Quaternion.Euler(new Vector3(0,0,zzangle)));
			zzangle+=ex;
		}
	}
	void misileshot(){
		float ex = anglemisil/(jmlmisil-1);
		float zzangle=curangle-(anglemisil/2);
		for(int i=0;i<jmlmisil;i++){
			GameObject go=misil.Spawn(transform.position,Quaternion.Euler(new Vector3(0,0,zzangle)));
			go.GetComponent<b1>()._target=nerbyenemy();
			zzangle+=ex;
		}
	}
	[Signal]
	void bomb(){
		if(jmlbomb>0){
			GameObject effect=bombring.Spawn(transform.position);
			effect.transform.parent=transform;
			GameObject[] en = GameObject.FindGameObjectsWithTag("enbull");
			foreach(GameObject ennn in en){
				coin.Spawn(ennn.transform.position);
				ennn.Recycle();
			}
			delbomb();
		}
	}
	void delbomb(){
		jmlbomb-=1;
		arr[arr.Count-1].Recycle();
		arr.RemoveAt(arr.Count-1);
	}
	public void addbomb(){
		if(jmlbomb<5){
			Vector3 bb=poss.position;
			// The new icon goes at slot jmlbomb, just past the last icon, before the count rises,
			// and no more than 5 are kept.
			bb.x+=jmlbomb*jarak;
			GameObject go=bicon.Spawn(bb);
			arr.Add(go);
			jmlbomb+=1;
		}
		
	}
	public void ded(){
		canshot=false;
	}
	public void reset(){
		canshot=true;
	}
	// Update is called once per frame
	void Update () {
		if(canshot&&!manager.infreeze){
			ptime+=Time.deltaTime;
			if(ptime>delay){
				// Subtracting delay instead of zeroing keeps the leftover time, so on average
				// there is still one volley per delay.
				ptime-=delay;
				shoot();
				if(autotarget){
					GameObject ennnn =nerbyenemy();
					if(ennnn!=null){
						curangle=pos2angle(ennnn.transform.position);
					}
				}
			}
			if(Input.GetKeyDown(KeyCode.Z)){
				bomb();
			}
			if(jmlmisil>0){
				ptime2+=Time.deltaTime;
				if(ptime2>delaymisil){
					ptime2-=delaymisil;
					misileshot();
				}
			}
		}
	}
	float pos2angle(Vector2 v2){
		Vector2 dd=(Vector2)transform.position;
		Vector2 sub=v2-dd;
		sub.Normalize();
		float angle= Mathf.Atan2(sub.y,sub.x) *Mathf.Rad2Deg;
		return angle;
	}
	GameObject nerbyenemy(){
		GameObject[] go = GameObject.FindGameObjectsWithTag("en");
		if(go.Length>0){
			float distance = Mathf.Infinity;
			GameObject r=go[0];
			foreach(GameObject gx in go){
				Vector3 diff=gx.transform.position-transform.position;
				float curdist= diff.sqrMagnitude;
				if(distance>curdist){
					distance=curdist;
					r=gx;
				}
			}
			return r;
		}
		return null;
	}
}
