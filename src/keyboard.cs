/*
 * Builds an on-screen letter keyboard at Start and collects a name of up to three letters for a
 * high score. Keys report through keyinput. "ok" saves the entry locally through HighScoreManager
 * and submits it to Game Jolt as a guest score with the level and an mm:ss time, then clears the
 * score, shows the back button and hides the keyboard. Scores only holds score, name, level and
 * time fields.
 */
using UnityEngine;

public class Scores 
{
	public int score;
	public string name;
	public string lev;
	public float tmr;

}

public class keyboard : MonoBehaviour {

	public GameObject keyprefab,okbutton,erasebtn;
	public showhiscore list;
	public TextMesh outputstring;
	public GameObject backbutton;
	string skyes = "QWERTYUIOPASDFGHJKLZXCVBNM";
	public Vector2 offset;

	void Start () {
	
		Vector3 pos = transform.position;
		char[] huruf = skyes.ToCharArray();
		int hrf = 0;
		// Three rows of ten slots: the 26 letters fill rows 0 and 1 and the first six slots of row
		// 2. At slot seven of row 2, OK is placed 20 units right and erase 50 further, and break
		// ends that row.
		for(int i=0; i<3; i++){
			for(int j=0; j<10; j++){
				Vector2 pk = new Vector2(pos.x+(offset.x*j),pos.y-(offset.y*i));
				if(hrf >= 26){
					pk.x += 20;
					GameObject ok = (GameObject)Instantiate(okbutton, pk, Quaternion.identity);
					ok.transform.parent = transform;
					ok.GetComponent<KeyButton>().parkey = this;
					pk.x += 50;
					GameObject er = (GameObject)Instantiate(erasebtn, pk, Quaternion.identity);
					er.transform.parent = transform;
					er.GetComponent<KeyButton>().parkey = this;
					break;
				}else{
					GameObject so = (GameObject)Instantiate(keyprefab, pk, Quaternion.identity);
					so.transform.parent = transform;
					so.GetComponent<KeyButton>().huruf = huruf[hrf];
					so.GetComponent<KeyButton>().parkey = this;
					hrf ++;
				}
			}//foe
		}//for
		outputstring.text = string.Empty;
			
	}//start
	
	void insertscore(){
		HighScoreManager._instance.SaveHighScore(outputstring.text, manager.score, manager.level, manager.waktu);
		GameJoltAPIManager gci = FindObjectOfType<GameJoltAPIManager> ();
		float f = manager.waktu;
		// Sends the score as text and as an unsigned sort value, the typed name as the guest, the
		// table id, and "level,mm:ss" as extra data.
		GJAPI.Scores.AddForGuest(manager.score.ToString(), (uint)manager.score, outputstring.text, (uint)gci.hiscoretable, manager.level +","+ tmconv(f));
		gci.delayshow ();
		manager.score = 0;
		backbutton.SetActive(true);
		gameObject.SetActive(false);

	}
	
	/// <summary>
	/// Splits seconds into whole minutes and seconds, for example 125.7 gives "02:05".
	/// </summary>
	string tmconv(float f){
		
		float min = Mathf.Floor(f/60);
		float sec = Mathf.Floor(f - (min*60));

		return min.ToString("00")+":"+sec.ToString("00");
	}//tmconv

	
	public void keyinput(string s){
		if(s == "ok"){
			insertscore();
		}else if(s == "erase"){
			if(outputstring.text.Length > 0){
				string ff = outputstring.text;
				outputstring.text = ff.Substring(0,ff.Length -1);
			}
		}else{
			// Letters are ignored once three are entered.
			if(outputstring.text.Length < 3){
				outputstring.text += s;
			}
		}
	}
	// Update is called once per frame
	
	void Update () {
	
	}
}
