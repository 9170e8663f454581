/*
 * Tracks the player's shield points and shows them each frame as a percentage in tex. A hit from a
 * collider tagged "enbull" or "en" costs 10 points and starts an untouchable window: cantouch goes
 * false, flashing toggles the alpha every 0.1 s, and stopflash after delay seconds cancels the
 * toggling and sets cantouch again. A hit at 10 points or less calls _mati instead, which reports
 * game over to manager, calls ded on MoveShip and playershoot, and hides the ship, its text and
 * its shadow; reset shows them again. Coins add 5 to the score whatever cantouch is.
 */
using UnityEngine;

public class playershield : MonoBehaviour {
	public float spoin;
	public float maxshield;
	public GameObject ringexplod;
	public TextMesh tex;
	public bool cantouch=true;
	public float delay;
	private manager mggr;
	public GameObject explod;
	// Use this for initialization
	public playershield(){
	}
	void Start () {
		spoin=maxshield;
		explod.CreatePool();
		ringexplod.CreatePool();
		mggr=FindObjectOfType<manager>();
	}

	void OnTriggerEnter2D(Collider2D other){
		if(cantouch){
			if(other!=null){
				if(other.CompareTag("enbull") || other.CompareTag("en")){
					// The test is strictly greater, so with 20 points a hit leaves 10, and the
					// next hit at 10 ends the game instead of bringing the shield to 0.
					if(spoin>10f){
						spoin-=10f;
						cantouch=false;
						explod.Spawn(transform.position);
						InvokeRepeating("flashing",0f,0.1f);
						Invoke("stopflash",delay);
						manager.freeze(1f);
						ringexplod.Spawn(transform.position);
						mggr.resetcombo();
					}else{
						_mati();
					}
				}
			}
		}
		if(other!=null){
			if(other.CompareTag("coin")){
				mggr.addscore(5);
				other.gameObject.Recycle();
			}
		}
	}
	void _mati(){
		spoin=0f;
		cantouch=false;
		mggr.gameover();
		gameObject.GetComponent<MoveShip>().ded();
		gameObject.GetComponent<playershoot>().ded();
		Vector3 kel=transform.position;
		float kx=renderer.bounds.extents.x;
		float ky=renderer.bounds.extents.y;
		for(int i=0;i<5;i++){
			float px=Random.Range(kel.x-kx,kel.x+kx);
			float py=Random.Range(kel.y-ky,kel.y+ky); 
			explod.Spawn(new Vector3(px,py,0f));
		}
		dead();
	}
	void dead(){
		renderer.enabled=false;
		tex.renderer.enabled=false;
		shadow2d shshadow=GetComponent<shadow2d>();
		if(shshadow!=null) shshadow.myshadow.SetActive(false);
	}
	void reset(){
		spoin=maxshield;
		shadow2d shshadow=GetComponent<shadow2d>();
		if(shshadow!=null) shshadow.myshadow.SetActive(true);
		renderer.enabled=true;
		tex.renderer.enabled=true;
		cantouch=true;
	}
	void flashing(){
		SpriteRenderer spr = GetComponent<SpriteRenderer>();
		Color z = spr.color;
		if(z.a==1f){
			z.a=0.5f;
		}else{
			z.a=1f;
		}
		spr.color=z;
	}
	void stopflash(){
		CancelInvoke("flashing");
		SpriteRenderer spr = GetComponent<SpriteRenderer>();
		Color z = spr.color;
		z.a=1f;
		spr.color=z;
		cantouch=true;
	}
	// Update is called once per frame
	void Update () {
		tex.text=spoin.ToString()+"%";
	}
}
