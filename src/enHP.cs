/*
 * Tracks an enemy's hit points, resetting them from lives on each enable. Hits from hurt or
 * bull-tagged shots tint the sprites for 0.35 s. At zero, it spawns explosions, notifies
 * enemyai_z, and after 0.23 s adds score and recycles.
 */
using UnityEngine;

public class enHP : MonoBehaviour
{
	public bool bosses;
	public int lives;
	public int score;
	public GameObject explod;
	public int jmlexplod=1;
	public SpriteRenderer[] sprs;

	public bool canhurt=true;
	private bool _canhurt;
	public int hp;

	private bool merah;
	private Color cl;

	private manager mgr;

	// Use this for initialization
	void Awake ()
	{
		mgr = FindObjectOfType<manager>();
		_canhurt = canhurt;

	}
	
	public int gethp{
		get{
			return hp;
		}
	}

	void Start(){
		explod.CreatePool();
		SpriteRenderer spr = GetComponent<SpriteRenderer>();
		if(spr){
			// The base colour comes from this SpriteRenderer, or else from the first one in sprs.
			// bnormal and OnDisable put it back on the renderers.
			cl = spr.color;
		}else{
			if(sprs.Length >0){
				spr = sprs[0];
				cl = spr.color;
			}
		}
		hp = lives;
	}

	void OnEnable(){
		hp = lives;
		canhurt = _canhurt;
	}

	void OnDisable(){
		merah=false;
		SpriteRenderer spr = GetComponent<SpriteRenderer>();
		if(spr){
			spr.color = cl;
		}
		if(sprs.Length >0){
			foreach (SpriteRenderer spz in sprs) {
				spz.color = cl;
			}
		}
	}

	private void bnormal(){
		merah = false;
		SpriteRenderer spr = GetComponent<SpriteRenderer>();
		if(spr){
			spr.color = cl;
		}
		if(sprs.Length >0){
			foreach (SpriteRenderer spz in sprs) {
				spz.color = cl;
			}
		}
	}

	private void bmerah(){
		merah =true;
		SpriteRenderer spr = GetComponent<SpriteRenderer>();
		Color wee = new Color(1f,0.65f,0.65f);
		if(spr){
			spr.color = wee;
		}
		if(sprs.Length >0){
			foreach (SpriteRenderer spz in sprs) {
				spz.color = wee;
			}
		}
		Invoke("bnormal",0.35f);
	}

	public void hurt(int d){
		if(canhurt){
			if(hp>0){
				// merah blocks a new tint while one is showing, so the flash ends 0.35 s after the
				// first hit, not the latest one.
				if(!merah){
					bmerah();
				}
				hp-=d;
				if(hp <= 0){
					destroy();
				}
			}
		}
	}

	void OnTriggerEnter2D(Collider2D other){
		// The hp > 0 check also stops repeat deaths during the 0.23 s wait. A bull that hits is
		// destroyed even when canhurt is off.
		if(hp>0){
			if(other){
				if(other.CompareTag("bull")){
					other.GetComponent<b1>().destroy();
					if(canhurt){
						if(!merah){
							bmerah();
						}
						hp-=other.GetComponent<b1>().damage;
						if(hp <= 0){
							destroy();
						}
					}
				}
			}
		}
	}

	public void mati(){
		hp = 0;
		destroy();
	}

	private void destroy(){
		Vector3 pos = transform.position;
		float x,y;
		// Explosions scatter within the renderer's half-size around the centre, or within ±50
		// units when there is no SpriteRenderer. With jmlexplod at 1 or less, a single explosion
		// spawns at the centre.
		if(GetComponent<SpriteRenderer>() == null){
			x=50;
			y=50;
		}else{
			x = renderer.bounds.extents.x;
			y = renderer.bounds.extents.y;
		}

		if(jmlexplod > 1){
			for(int i=0; i < jmlexplod ;i++){
				float ax = Random.Range(pos.x-x,pos.x+x);
				float by = Random.Range(pos.y-y,pos.y+y);
				explod.Spawn(new Vector3(ax,by,0));
			}
		}else{
			explod.Spawn(transform.position);
		}
		if(gameObject.GetComponent<enemyai_z>()){
			gameObject.GetComponent<enemyai_z>().goded();
		}
		Invoke("_destroy",0.23f);
	}

	private void _destroy(){
		mgr.addscore(score);
		gameObject.Recycle();
	}

	// Update is called once per frame
	void Update ()
	{

	}
}
