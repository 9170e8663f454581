/*
 * Fires bull in timed patterns once goo is called, looping until stoop or disable. shoot fires
 * jml1 volleys of jml shots, spread over a wideangle fan, aimed at the player, or sent along
 * shotangle, then repeats after shotdelay. angleturn tweens shotangle in steps so the aim sweeps.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Holoville.HOTween;
using System.Globalization;

public class enGun1 : MonoBehaviour
{
	public GameObject bull;

	public float delayawal;
	public float delay1;
	public float delay2;
	public float middelay;
	public float shotdelay;
	public bool homing;

	public int jml1;
	public int jml;
	public int jml2;

	public bool prandom;
	public float sizerandom;

	public float wideangle;
	public float shotangle;

	public bool useownangle;
	public bool useownangle2;

	public string angturn;
	private string[] angseq;

	public int jmlpos;
	public Vector2 jrkpos;
	private List<Vector3> posz = new List<Vector3>();

	private GameObject pla;

	private Vector3 ang=new Vector3();

	/// <summary>
	/// A jml1 of 0 becomes 1, so every shoot pass fires at least one volley.
	/// </summary>
	void Awake(){
		if(jml1==0){
			jml1=1;
		}
		if(angturn != string.Empty){
			angseq = angturn.Split(',');
		}else{
			angseq = new string[]{};
		}
	}

	// Use this for initialization
	void Start ()
	{
		if(jmlpos >0){
			for(int i=0;i < jmlpos; i++){
				// The offsets are multiples of jrkpos: jmlpos 3 with jrkpos (10,0) gives (0,0),
				// (10,0) and (20,0).
				Vector3 pos = (Vector3)jrkpos*i;
				posz.Add(pos);
			}
		}
	}

	void OnEnable(){
		pla = GameObject.FindGameObjectWithTag("Player");
		if(angseq.Length >0){
			StartCoroutine("angleturn");
		}
	}

	public void goo(){
		if(delayawal>0){
			StartCoroutine("b4shoot");
		}else{
			StartCoroutine("shoot");
		}
	}

	public void stoop(){
		StopCoroutine("shoot");
	}

	void OnDisable(){
		StopAllCoroutines();
	}

	/// <summary>
	/// Each entry is "degrees;seconds". It turns shotangle by that many degrees over those seconds,
	/// then waits, so "90;2,0;1" sweeps 90 degrees in 2 s and then holds for 1 s. The list repeats
	/// forever.
	/// </summary>
	private IEnumerator angleturn(){
		int i=0;
		while(i < angseq.Length){
			string[] w = angseq[i].Split(';');
			float wd = float.Parse(w[1],CultureInfo.InvariantCulture);
			float ws = float.Parse(w[0],CultureInfo.InvariantCulture);
			if(Mathf.Abs(ws) > 0){
				toang(ws,wd);
			}
			yield return new WaitForSeconds(wd);
			i++;
		}
		StartCoroutine("angleturn");
	}

	private IEnumerator b4shoot(){
		yield return new WaitForSeconds(delayawal);
		StartCoroutine("shoot");
	}
	private IEnumerator shoot(){
		for(int i = 0; i < jml1;i++){
			Vector3 pos = transform.position;
			// The local ang is the fan's first angle; the field this.ang is the spawn rotation.
			float ang = 0;
			float jrk=0;
			int cc=0;
			for(int j=0; j < jml;j++){
				// On a full circle the first shot is shifted one step, so 360 degrees over 4 shots
				// gives shotangle -90, 0, 90 and 180.
				if(wideangle==360f && cc==0){
					cc=1;
				}
				pos = transform.position;

				if(useownangle){
					shotangle = transform.eulerAngles.z;
				}else if(useownangle2){
					shotangle = transform.parent.eulerAngles.z;
				}
				
				if(Mathf.Abs(wideangle)>0){
					if(wideangle > 0){
						ang = shotangle-Mathf.Abs(wideangle)/2f;
					}else{
						ang = shotangle+Mathf.Abs(wideangle)/2f;
					}
					// Step between shots across the fan, e.g. 90 degrees over 4 shots gives 30; a
					// full circle has jml steps. A jml of 1 is not a fan, so its shot aims as a single one.
					jrk=Mathf.Abs(wideangle)/(wideangle==360f?(float)jml:(float)jml-1);
				}

				Vector3 rpos = pos;
				if(prandom){
					rpos.x = Random.Range(pos.x-sizerandom,pos.x+sizerandom);
					rpos.y = Random.Range(pos.y-sizerandom,pos.y+sizerandom);
				}

				// A negative wideangle sweeps the other way: -60 over 3 shots gives shotangle +30,
				// 0 and -30.
				if(Mathf.Abs(wideangle)>0 && jml>1){
					if(wideangle > 0){
						this.ang.z = ang+((float)cc*jrk);
					}else{
						this.ang.z = ang-((float)cc*jrk);
					}
				}else if(homing){
					homingangle();
				}else{
					this.ang.z = shotangle;
				}

				if(jmlpos > 0){
					foreach (Vector3 ez in posz) {
						Vector3 posy = rpos+ez;
						bull.Spawn(posy,Quaternion.Euler(this.ang));
					}
				}else if(jml2 > 0){
					// Burst mode fires jml2 shots delay2 apart from the gun's current position and
					// angle, ignoring the fan, homing and the random offset.
					for(int wee=0; wee < jml2;wee++){
						if(useownangle){
							shotangle = transform.eulerAngles.z;
						}else if(useownangle2){
							shotangle = transform.parent.eulerAngles.z;
						}
						this.ang.z = shotangle;
						pos = transform.position;
						bull.Spawn(pos,Quaternion.Euler(this.ang));
						yield return new WaitForSeconds(delay2);
					}
				}else{
					bull.Spawn(rpos,Quaternion.Euler(this.ang));
				}
				cc+=1;
				if(middelay>0){
					yield return new WaitForSeconds(middelay);
				}
			}
			yield return new WaitForSeconds(delay1);
		}

		yield return new WaitForSeconds(shotdelay);
		StartCoroutine("shoot");
	}

	/// <summary>
	/// Aims at the Player found in OnEnable. It is used only when there is no fan of more than one
	/// shot.
	/// </summary>
	private void homingangle(){
		Vector3 mypos = transform.position;
		Vector3 dir = pla.transform.position - mypos;
		dir.Normalize();
		float angle = Mathf.Atan2(dir.y, dir.x) * Mathf.Rad2Deg;
		ang.z = angle;
	}

	public void toang(float za,float zt){
		TweenParms tp =  new TweenParms().
			Prop("shotangle",za,true).
				Ease(EaseType.Linear);

		HOTween.To(this,zt, tp);
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
}
