/*
 * Moves an enemy along an optional HOTween path and through a script of comma-separated commands
 * in seq, which the jalan coroutine runs in order when the object is enabled with cango set. The
 * commands move, rotate, wait, switch guns, change hurtability and jump to other entries by index.
 * Waits go through MyWaitFunction, which scales elapsed time by mytimescale. The path tween is
 * kept in mytween so later commands can reverse, pause or kill it. Path completion or an "end"
 * command stops coroutines and recycles the object, and OnDisable kills tweens and resets state so
 * a pooled instance can run again.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Holoville.HOTween;
using Holoville.HOTween.Core;
using Holoville.HOTween.Path;
using Holoville.HOTween.Plugins.Core;
using Holoville.HOTween.Plugins;
using System.Globalization;


public class enemyai_z : MonoBehaviour {

	public bool cango;
	public bool savestartpos;
	public float delay;
	public float speed;
	public float mytimescale = 1;
	public float pathdelay;
	public int loopath = 1;
	public HOPath PathComponent;
	public bool orientopath;
	public List<string> seq = new List<string>();
	public GameObject[] Guns;

	private GameObject pla;
	private bool autoturn;
	private float atrndly = 0.3f;
	private TweenParms ptwn;
	private Vector3 spos;
	private Tweener mytween;
	
	void Awake(){
		if(savestartpos){spos = transform.localPosition;}
		// A loop count of zero becomes 1; any other value, negatives included, is passed to Loops
		// unchanged.
		if(loopath == 0){loopath = 1;}
	}
	
	void Start () {
	
	}

	
	void OnEnable(){
		// The player is looked up on every enable; "p" targets and autoturn read its position.
		pla = GameObject.FindGameObjectWithTag("Player");
		if(cango){
			StartCoroutine("jalan");
		}
	}
	
	/// <summary>
	/// Kills its tweens and resets turning, time scale and position so a reused instance starts
	/// from its saved state.
	/// </summary>
	void OnDisable () {
		goded();
		autoturn = false;
		mytimescale = 1;
		if(savestartpos){transform.localPosition = spos;}
	}
	
	/// <summary>
	/// Stops every coroutine on this behaviour, including jalan and pending waits, then kills the
	/// tweeners HOTween returns for this transform.
	/// </summary>
	public void goded(){
		StopAllCoroutines ();
		List<Tweener> trs = HOTween.GetTweenersByTarget(transform,true);
		foreach(Tweener tr in trs){
			tr.Kill();
		}
	}
	
	/// <summary>
	/// Runs beside the command script, not awaited by it. Because the tween is speed-based, speed
	/// is a rate rather than a duration, and slesepath fires once all yoyo loops are done.
	/// </summary>
	IEnumerator gohopath(){
		yield return StartCoroutine(MyWaitFunction(pathdelay));
		ptwn = new TweenParms();
		PlugVector3Path pth = PathComponent.MakePlugVector3Path();
		pth.Is2D(true);
		if(orientopath){pth.OrientToPath();}
		ptwn.Prop("position",pth,true);
		ptwn.SpeedBased();
		ptwn.Ease(EaseType.Linear);
		ptwn.OnComplete(slesepath);
		ptwn.Loops(loopath,LoopType.Yoyo);
		mytween = HOTween.To(transform, speed, ptwn);
	}
	
	IEnumerator jalan(){
		yield return StartCoroutine(MyWaitFunction(0.1f));
		if(delay > 0){
			yield return StartCoroutine(MyWaitFunction(delay));
		}
		if(PathComponent != null){
			StartCoroutine(gohopath());
		}
		
		if(seq.Count > 0){
			// Jump commands set oi to N-1 and the loop's oi++ then runs seq[N] next, so N=0
			// restarts at the first entry and N=1 at the second.
			for(int oi=0; oi < seq.Count; oi++){
				string[] act = seq[oi].Split(',');
				string kode = act[0];
				// "m,x,y,t,dur,wait": x or y as "p" takes the player's world coordinate as a
				// localPosition target, and "t" makes the target relative. The tween is not
				// awaited; only the last field delays the next entry.
				if(kode == "m"){ 
					float px;
					if(act[1] == "p"){
						px = pla.transform.position.x; 
					}else{
						px = float.Parse(act[1],CultureInfo.InvariantCulture);
					}
					float py;
					if(act[2] == "p"){
						py = pla.transform.position.y;
					}else{
						py = float.Parse(act[2],CultureInfo.InvariantCulture);
					}
					Vector3 tg = new Vector3(px, py,0);
					TweenParms twn = new TweenParms();
					bool bb = false;
					if(act[3] == "t"){bb = true;} 
					twn.Prop("localPosition",tg,bb);
					twn.Ease(EaseType.Linear);
					HOTween.To(transform, float.Parse(act[4],CultureInfo.InvariantCulture), twn);
					float d = float.Parse(act[5],CultureInfo.InvariantCulture);
					if(d > 0){
						yield return StartCoroutine(MyWaitFunction(d));
					}
				}else if(kode == "ma"){
					float d;
					if(act[1] == "p"){
						Vector3 currentPosition = transform.position;
						Vector3 moveDirection = pla.transform.position - currentPosition;
						moveDirection.Normalize();
						d=Mathf.Atan2(moveDirection.y,moveDirection.x)*180/Mathf.PI;
					}else if(act[1] == "c"){
						d = transform.eulerAngles.z;
					}else{
						d = float.Parse(act[1],CultureInfo.InvariantCulture);
					}
					float rd = Mathf.PI/180*d;
					float jk = float.Parse(act[2],CultureInfo.InvariantCulture);
					Vector3 tg = new Vector3(Mathf.Cos(rd)*jk,Mathf.Sin(rd)*jk,0);
					tg += transform.position;
					TweenParms twn = new TweenParms();
					twn.Prop("position",tg);
					twn.Ease(EaseType.Linear);
					HOTween.To(transform, float.Parse(act[3],CultureInfo.InvariantCulture), twn);
					float dd = float.Parse(act[4],CultureInfo.InvariantCulture);
					if(dd > 0){
						yield return StartCoroutine(MyWaitFunction(dd));
					}
				}else if(kode == "w"){
					yield return StartCoroutine(MyWaitFunction(float.Parse(act[1],CultureInfo.InvariantCulture)));
				}else if(kode == "rev"){
					if(mytween != null){
						mytween.Reverse(true);
					}
					yield return StartCoroutine(MyWaitFunction(float.Parse(act[1],CultureInfo.InvariantCulture)));
				}else if(kode == "ptwn"){
					if(mytween != null){
						mytween.Pause();
						StartCoroutine(twnplay(float.Parse(act[1],CultureInfo.InvariantCulture)));
					}
					yield return StartCoroutine(MyWaitFunction(float.Parse(act[2],CultureInfo.InvariantCulture)));
				}else if(kode == "stoptwn"){
					if(mytween != null){
						mytween.Kill();
					}
					// The wait is read from act[2], the third field.
					yield return StartCoroutine(MyWaitFunction(float.Parse(act[2],CultureInfo.InvariantCulture)));
				}else if(kode == "end"){
					StopAllCoroutines();
					gameObject.Recycle();
					break;
				}else if(kode == "if"){
					int ifgoto = int.Parse(act[1]) - 1; 
					string zz = act[2];
					float ftes = float.Parse(act[4],CultureInfo.InvariantCulture);
					if(zz == "<"){
						if(act[3] == "x"){
							if(transform.position.x >= ftes){
								oi = ifgoto;
							}
						}else{
							if(transform.position.y >= ftes){
								oi = ifgoto;
							}
						}
					}else{
						if(act[3] == "x"){
							if(transform.position.x <= ftes){
								oi = ifgoto;
							}
						}else{
							if(transform.position.y <= ftes){
								oi = ifgoto;
							}
						}
					}
				}else if(kode == "hp"){
					bool bo = false;
					if(act[1] == "t"){bo = true;}
					StartCoroutine(changehurt(bo,float.Parse(act[2],CultureInfo.InvariantCulture)));
					float d = float.Parse(act[3],CultureInfo.InvariantCulture);
					if(d > 0){
						yield return StartCoroutine(MyWaitFunction(d));
					}
				}else if(kode == "rp"){
					float d = float.Parse(act[2],CultureInfo.InvariantCulture);
					if(d > 0){
						yield return StartCoroutine(MyWaitFunction(d));
						oi = int.Parse(act[1])-1;
					}else{
						oi = int.Parse(act[1])-1;
					}
				}else if(kode == "rpb"){
					// Jumps only while the health fraction exceeds act[1]. For example, 30 of 100
					// gives 0.3, which is not above 0.5, so the script falls through to the next
					// entry.
					int chp = GetComponent<enHP>().gethp;
					int ahp = GetComponent<enHP>().lives;
					float php = ((float)chp/(float)ahp);
					if(php > float.Parse(act[1],CultureInfo.InvariantCulture)){
						yield return StartCoroutine(MyWaitFunction(float.Parse(act[3],CultureInfo.InvariantCulture)));
						oi = int.Parse(act[2])-1;
					}
				}else if(kode == "r"){//    0r,1p,2Dur,3Dl
					TweenParms twn = new TweenParms();
					float d = 0;
					// The angle to the player minus the current z angle is wrapped into -180..180
					// so the relative tween turns the short way. For example, aiming at -90 while
					// eulerAngles.z is 350 gives -440, which becomes -80.
					if(act[1] == "p"){
						Vector3 currentPosition = transform.position;
						Vector3 moveDirection = pla.transform.position - currentPosition;
						moveDirection.Normalize();
						d=(Mathf.Atan2(moveDirection.y,moveDirection.x)*180/Mathf.PI);
						d -= transform.eulerAngles.z;
						
						if(d > 180){
							d -= 360;
						}else if(d < -180){
							d += 360;
						}
					}else if(act[1] == "pa"){
						autoturn = true;
						atrndly = float.Parse(act[2],CultureInfo.InvariantCulture);
					}else if(act[1] == "px"){
						autoturn = false;
						atrndly = float.Parse(act[2],CultureInfo.InvariantCulture);
					}else{
						d = float.Parse(act[1],CultureInfo.InvariantCulture);
					}
					
					if(act[1] != "pa" && act[1] != "px"){
						twn.Prop("eulerAngles", new PlugVector3Z(d,true));
						twn.Ease(EaseType.Linear);
						HOTween.To(transform, float.Parse(act[2],CultureInfo.InvariantCulture), twn);
					}

					yield return StartCoroutine(MyWaitFunction(float.Parse(act[3],CultureInfo.InvariantCulture)));
				}else if(kode == "g"){//0g,11on,2off,3delay
					// Gun lists are dot-separated indexes into Guns, and a leading "-1" means
					// none; for example, "g,0.2,-1,1" starts guns 0 and 2.
					string[] gon = act[1].Split('.');
					string[] goff = act[2].Split('.');
					if(gon[0] != "-1"){
						foreach(string s in gon){
							int i = int.Parse(s);
							Guns[i].GetComponent<enGun1>().goo();
						}
					}
					if(goff[0] != "-1"){
						foreach(string s in goff){
							int i = int.Parse(s);
							Guns[i].GetComponent<enGun1>().stoop();
						}
					}
					float d = float.Parse(act[3],CultureInfo.InvariantCulture);
					if(d > 0){
						yield return StartCoroutine(MyWaitFunction(d));
					}
				}
			}
		}
	}//jalan
	
	/// <summary>
	/// Adds deltaTime times mytimescale each frame, so with mytimescale 0.5 a 2-second wait takes 4
	/// seconds.
	/// </summary>
	IEnumerator MyWaitFunction(float delay){
		float timer = 0;
		while(timer < delay){
			timer += (Time.deltaTime*mytimescale);
			yield return null;
		}
	}
	
	IEnumerator twnplay(float t){
		yield return new WaitForSeconds(t);
		if(mytween != null){
			mytween.Play ();
		}
	}
	
	IEnumerator changehurt(bool b, float t){
		yield return new WaitForSeconds(t);
		GetComponent<enHP>().canhurt = b;
	}
	
	/// <summary>
	/// Called by the path tween's OnComplete.
	/// </summary>
	void slesepath(){
		StopAllCoroutines();
		gameObject.Recycle();
	}

	void Update () {
	
		// While autoturn is on, a new relative rotation tween toward the player, lasting atrndly,
		// is started every frame.
		if(autoturn){
			float d;
			Vector3 currentPosition = transform.position;
			Vector3 moveDirection = pla.transform.position - currentPosition;
			moveDirection.Normalize();
			d=(Mathf.Atan2(moveDirection.y,moveDirection.x)*180/Mathf.PI);
			d -= transform.eulerAngles.z;
			
			if(d > 180){
				d -= 360;
			}else if(d < -180){
				d += 360;
			}
			TweenParms twn = new TweenParms();
			twn.Prop("eulerAngles", new PlugVector3Z(d,true));
			twn.Ease(EaseType.Linear);
			HOTween.To(transform, atrndly, twn);
		}//auoturn

	}//update
}//class
