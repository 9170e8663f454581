/*
 * Moves one pooled projectile. Each enable resets its flags and starts timers for lifetime,
 * optional homing, trail restore, a delayed turn, a speed ramp and a size tween, and each disable
 * cancels them. Update moves it along its local right axis, steers it while cantrack holds, spins
 * muterT and steps the sprite animation. It also recycles shots with homing 0 that stray more than
 * 25 units outside the camera view.
 */
using UnityEngine;
using System.Collections;
using Holoville.HOTween;
using Holoville.HOTween.Plugins;
using System.Globalization;

public class b1 : MonoBehaviour
{

	public Sprite[] sprs;
	public float fps;
	public Transform muterT;
	public float muterspeed;
	public float speed;
	public string accel;
	public string sizes;
	public float lifetime;
	public float enbullspeed=1;
	public bool killother;
	public int homing;
	public float homdelay;
	public float turnsped;
	public bool homingonce;
	public Transform exposition;
	public GameObject explod;
	public float turnwait;
	public float turndelay;
	public float angturn;
	public int damage=1;

	public GameObject _target;

	private TweenParms ct;
	private TweenParms st;
	private float spda;
	private float spdb;
	private float accdel;
	private float delay;
	public bool cantrack;
	private Vector3 ppos;
	public bool canmove;
	private Tweener htwn;
	private Vector3 sizeawal;
	private float sizedelay;
	private float ptime;

	void Awake(){
		// accel holds "start,end,seconds": "2,10,0.5" makes each spawn begin at speed 2 and tween
		// linearly to 10 over 0.5 s. The invariant culture keeps '.' as the decimal mark under any
		// system locale.
		if(accel!=string.Empty){
			string[] full = accel.Split(',');
			spda = float.Parse(full[0],CultureInfo.InvariantCulture);
			spdb = float.Parse(full[1],CultureInfo.InvariantCulture);
			accdel = float.Parse(full[2],CultureInfo.InvariantCulture);
			ct = new TweenParms().Prop("speed",spdb).Ease(EaseType.Linear);
		}
		sizeawal = transform.localScale;
		if(sizes!=string.Empty){
			string[] full = sizes.Split(',');
			float si = float.Parse(full[0],CultureInfo.InvariantCulture);
			sizedelay = float.Parse(full[1],CultureInfo.InvariantCulture);
			st = new TweenParms().Prop("localScale",new Vector3(si,si,1f)).Ease(EaseType.Linear);
		}
	}

	// Use this for initialization
	void Start ()
	{
		explod.CreatePool();
		TrailRenderer tr = GetComponent<TrailRenderer>();
		if(tr){
			tr.sortingLayerName = renderer.sortingLayerName;
		}
	}

	public GameObject htarget{
		get{
			return _target;
		}
		set{
			_target = value;
		}
	}

	void OnEnable(){
		canmove =true;
		cantrack = false;
		StartCoroutine(die(lifetime));
		if(homing > 0){
			StartCoroutine(gomsl());
		}
		StartCoroutine(zzz());
		if(turnwait >0){
			Invoke("goturn",turnwait);
		}
		if(accel!=string.Empty){
			// Speed is set back to the ramp start before the tween runs, because the previous
			// spawn's tween left the field at the end value.
			speed=spda;
			HOTween.To(this,accdel,ct);
		}
		if(sizes!=string.Empty){
			HOTween.To(transform,sizedelay,st);
		}
		if(sprs.Length > 0){
			GetComponent<SpriteRenderer>().sprite = sprs[0];
			ptime =0;
		}

	}

	void OnDisable(){
		// Cancels the pending lifetime and homing coroutines and the pending turn, so a recycled
		// bullet does not act on its next spawn.
		StopAllCoroutines();
		CancelInvoke("goturn");
		_target = null;
		if(htwn != null){
			htwn.Kill();
		}
		// The size and turn tweens go too, so they do not reach the next spawn.
		foreach(Tweener tw in HOTween.GetTweenersByTarget(transform,true)){
			tw.Kill();
		}
		TrailRenderer tr = GetComponent<TrailRenderer>();
		if(tr){
			tr.enabled =false;
			tr.time=-1f;
		}
		transform.localScale = sizeawal;
	}

	/// <summary>
	/// Turns z by angturn degrees from the current angle over turndelay seconds. OnEnable schedules
	/// it once per spawn, turnwait seconds after the enable.
	/// </summary>
	private void goturn(){
		TweenParms t = new TweenParms().
			Prop("eulerAngles",new PlugVector3Z(angturn,true)).
				Ease(EaseType.Linear);

		HOTween.To(transform,turndelay,t);
	}

	/// <summary>
	/// Waits 0.1 s after spawn, then turns the trail back on with a 0.5 s length, undoing the
	/// disable and negative time set in OnDisable.
	/// </summary>
	private IEnumerator zzz(){
		yield return new WaitForSeconds(0.1f);
		TrailRenderer tr = GetComponent<TrailRenderer>();
		if(tr){
			tr.enabled =true;
			tr.time=0.5f;
		}
	}

	private IEnumerator die(float w){
		yield return new WaitForSeconds(w);
		gameObject.Recycle();
	}

	public void destroy(){
		if(exposition!=null){
			explod.Spawn(exposition.position);
		}else{
			explod.Spawn(transform.position);
		}
		gameObject.Recycle();
	}


	void OnTriggerEnter2D(Collider2D other){
		if(killother){
			if(other.CompareTag("enbull")){
				other.gameObject.Recycle();
				gameObject.Recycle();
			}
		}
	}

	private void diem(){
		canmove =false;
	}

	/// <summary>
	/// Returns the object tagged tg that is nearest in the xy plane, or null when there is none.
	/// Because of &lt;=, an equal distance goes to the later object in the array.
	/// </summary>
	private GameObject _cari(string tg){
		GameObject[] objects = GameObject.FindGameObjectsWithTag(tg);
		GameObject tar=null;
		foreach (GameObject go in objects) {
			if(tar==null){
				tar = go;
			}
			float curDist = Vector2.Distance(transform.position, go.transform.position);
			float tarDist = Vector2.Distance(transform.position, tar.transform.position);
			if (curDist <= tarDist) {
				tar = go;
			}
		}
		return tar;
	}

	/// <summary>
	/// Starts a new linear rotation tween of turnsped seconds on each call and keeps only the
	/// latest one in htwn. Homing 1 aims at the live _target; any other mode aims at ppos, fixed in
	/// gomsl. Within 10 units, tracking stops and the shot keeps its heading.
	/// </summary>
	private void homingmove(){
		if(_target!=null){
			if(_target.activeSelf){
				Vector3 mypos = transform.position;
				Vector3 dir;
				if(homing ==1){
					dir = _target.transform.position - mypos;
					if(Vector3.Distance(mypos,_target.transform.position) < 10f){
						cantrack = false;
					}
				}else{
					dir = ppos - mypos;
					if(Vector3.Distance(mypos,ppos) < 10f){
						cantrack = false;
					}
				}

				dir.z =0;
				dir.Normalize();
				float angle = Mathf.Atan2(dir.y, dir.x) * Mathf.Rad2Deg;
				TweenParms t = new TweenParms().
					Prop("rotation",new PlugQuaternion(new Vector3(0f, 0f, angle))).
						Ease(EaseType.Linear);

				htwn = HOTween.To(transform,turnsped, t);
			}
		}
	}
	/// <summary>
	/// After homdelay seconds, tracking turns on. Mode 2 picks the nearest Player and freezes its
	/// position in ppos, while mode 1 relies on htarget.
	/// </summary>
	private IEnumerator gomsl(){
		yield return new WaitForSeconds(homdelay);
		cantrack = true;
		if(homing == 2){
			_target = _cari("Player");
			ppos = _target.transform.position;
		}
		homingmove();
	}

	void OnBecameInvisible(){
	}

	// Update is called once per frame
	void Update ()
	{
		if(canmove){
			if(cantrack){
				homingmove();
			}

			transform.Translate(Vector3.right*speed*Time.deltaTime);
		}
		if(muterT!=null){
			Vector3 le = muterT.eulerAngles;
			le.z += muterspeed*enbullspeed;
			muterT.eulerAngles = le;
		}
		if(sprs.Length >0){
			ptime+=Time.deltaTime*enbullspeed;
			// The frame comes from elapsed time: ptime 0.5 s at fps 12 gives 6, and with 4
			// sprites, 6 % 4 selects sprite 2.
			int par = (int)(ptime*fps);
			par %= sprs.Length;
			GetComponent<SpriteRenderer>().sprite = sprs[par];
		}

		// lmax is the bottom-left view corner pushed 25 units outward, and lmin is the top-right
		// corner pushed 25 units outward. Past either one, homing shots are left to die.
		Vector3 _botpos = Camera.main.ViewportToWorldPoint(Vector3.zero);
		Vector3 _toppos = Camera.main.ViewportToWorldPoint(new Vector3(1, 1, 0));
		Vector3 meses = new Vector3(25f,25f,0);
		Vector3 lmax = _botpos-meses;
		Vector3 lmin = _toppos+meses;
		if(transform.position.x > lmin.x || 
		   transform.position.x < lmax.x || 
		   transform.position.y < lmax.y  || 
		   transform.position.y > lmin.y){

			if(gameObject.activeSelf){
				if(homing==0){
					gameObject.Recycle();
				}
			}
		}
	}
}
