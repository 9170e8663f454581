/*
 * Runs a play session. The static score, elapsed time and level are read by other scripts, such as
 * the keyboard's high score entry. Update redraws the score, the mm:ss timer and the combo text.
 * While the session is not finished, it also advances the timer, expires the combo, applies the
 * slow-motion freeze and toggles pause on Escape. gameover and selesai mark the session finished
 * and, after 2.8 seconds, load the menu in high score mode.
 */
using UnityEngine;
using System.Collections;

public class manager : MonoBehaviour {

	public static int score;
	public static float waktu;
	public static string level;
	
	public TextMesh scoretex,timer,texcombo,texcomboscore;
	public GameObject pauseobj,gmovertex,ClearObject;
	public GameObject plaid,tmbl_bomb,plusbomprefab;
	public GameObject[] awans;
	public Transform posscombo;
	public spawn_mgr spawnmgr;
	public bool ispause,mute;
	public bool iselese;
	public int combo, comboscore;
	public float combotimer;
	
	public GameObject player;
	private float sec,min,tmr;
	
	//freezer
	public static bool infreeze;
	public static float freezesec;



	void Awake(){
		
		// Mute is applied from the menu only when that flag is set.
		if(menumanager.ismute){
			mute = menumanager.ismute;
			GetComponent<AudioSource>().mute = mute;
		}

	}

	void Start () {
	
		// The statics outlive scene loads, so they are cleared for each new session.
		score = 0;
		waktu = 0;
		level = string.Empty;
		
		pauseobj.SetActive(false);
		
		sec = min = tmr = 0;
		
		player = GameObject.FindGameObjectWithTag("Player");
		
		foreach(GameObject gg in awans){
			gg.CreatePool();
		}
		awan_s.guidpos = 0;

		// Random.Range with ints excludes its maximum, so the five starting clouds come from the
		// first two prefabs only.
		for(int i = 0; i < 5; i ++){//menumpo awan
			GameObject awan = awans[Random.Range(0,2)].Spawn();
			awan.GetComponent<awan_s>().startpos();
		}
		
		plusbomprefab.CreatePool();
		
	}//start
	
	public static void freeze(float s=1){
		infreeze = true;
		freezesec = s;
	}//freeze
	
	/// <summary>
	/// Combo rises to at most 10 and multiplies the points. For example, combo 2 and i=100 make
	/// combo 3 and add 300. Each 5000 of comboscore grants a bomb, and the remainder carries over.
	/// </summary>
	public void addscore(int i){
		
		if(combo < 10){
			combo ++;
		}
		combotimer = 2;
		score += i*combo;
		comboscore += i*combo;

		if(comboscore >= 5000){
			player.GetComponent<playershoot>().addbomb();
			comboscore -= 5000;
			plusbomprefab.Spawn(posscombo.position);
		}
	}
	
	public void banyakawan(){
		StartCoroutine(_bykawan());
	}
	
	/// <summary>
	/// Raises cloud speed to 600 and spawns 20 clouds at 0.15-second intervals across x -160..159
	/// at y 306, then restores speed 300.
	/// </summary>
	IEnumerator _bykawan(){
		awan_s.speed = 600;
		for(int i=0; i < 20; i++){
			Vector3 ps = new Vector3(Random.Range(-160,160),306,0);
			GameObject zz = awans[Random.Range(0,2)].Spawn(ps);
			zz.GetComponent<awan_s>().dest = true;
			yield return new WaitForSeconds(0.15f);
		}
		yield return new WaitForSeconds(0.45f);
		awan_s.speed = 300;
	}//_banyakawan
	
	[Signal]
	void reset(){
		score = 0;
		Application.LoadLevel (Application.loadedLevelName);
		Time.timeScale = 1;
		ispause=false;
	}
	
	[Signal]
	void pause(){
		pauseobj.SetActive(true);
		Time.timeScale = 0;
		ispause=true;
	}
	[Signal]
	void resume(){
		pauseobj.SetActive(false);
		Time.timeScale = 1;
		ispause=false;
	}
	[Signal]
	void tomenu(){
		LoadingScreen.show();
		Application.LoadLevel("menu");
		Time.timeScale = 1;
	}
	
	[Signal]
	void mutetoogle(){
		if(!mute){
			mute = true;
		}else{
			mute = false;
		}
		GetComponent<AudioSource>().mute = mute;
		menumanager.ismute = mute;
		PlayerPrefs.SetInt ("vol", menumanager.ismute ? 1 : 0);
		
	}

	public void gameover(){
		// Stores the final time for the high score entry.
		waktu = tmr;
		gmovertex.Spawn(new Vector3(0,325,0));
		spawnmgr.stopwave();
		iselese = true;
		Time.timeScale = 1;
		StartCoroutine(gotohiscore());
	}//gameover
	
	IEnumerator gotohiscore(){
		yield return new WaitForSeconds(2.8f);
		menumanager.inhiscore = true;
		LoadingScreen.show();
		Application.LoadLevel("menu");
	}//gotohiscore
	
	public void selesai(){
		
		ClearObject.Spawn(new Vector3(0,325,0));
		player.GetComponent<playershield>().cantouch = false;
		iselese = true;
		Time.timeScale = 1;
		StartCoroutine(gotohiscore());
	}
	
	public void resetcombo(){
		combo = 0;
		comboscore = 0;
	}
	
	void Update () {
		
		scoretex.text = score.ToString("000000");
		timer.text = min.ToString("00")+":"+sec.ToString("00");
		if(combo > 1){
			texcombo.text = combo.ToString()+"x";
			texcomboscore.text = "+"+comboscore.ToString();
		}else{
			texcombo.text = string.Empty;
			texcomboscore.text = string.Empty;
		}

		if(!iselese){
			tmr += Time.deltaTime;
			waktu = tmr;
			min =  Mathf.Floor(tmr/60);
			sec =  Mathf.Floor(tmr - (min*60));

			// combotimer is reset to 2 by addscore and counts down only while a combo exists; when
			// it expires, the combo and comboscore are cleared.
			if(combotimer > 0){
				if(combo > 0){
					combotimer -= Time.deltaTime;
					if(combotimer <= 0){
						resetcombo();
					}
				}
			}
		
			// freezesec falls by 0.1 per frame, not per second, so freeze(1) holds time scale 0.2
			// for ten frames.
			if(infreeze && !ispause){
				Time.timeScale = 0.2f;
				freezesec -= 0.1f;
				if(freezesec <= 0){
					infreeze = false;
					Time.timeScale = 1;
				}
			}
		
			if(Input.GetKeyDown(KeyCode.Escape)){
				if(ispause){
					resume();
				}else{
					pause();
				}
			}
		}//iselese
		
	}//update
	
	
}
