using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class showhiscore : MonoBehaviour {
	public TextMesh zname;
	public TextMesh score;
	public TextMesh lvl;
	public TextMesh time;
	private GameJoltAPIManager gjapi;
	// Use this for initialization
	void Awake () {
	}
	public showhiscore(){
	}
	void Start () {
		gjapi=FindObjectOfType<GameJoltAPIManager>();
		StartCoroutine(z());
	}
	IEnumerator z(){
		yield return new WaitForSeconds(1f);
		gjapi.OnShowLeaderboard();
	}
	/// <summary>
	/// Fills the columns from the local table; gjshow then refills them from the online list when it
	/// has any score.
	/// </summary>
	public void show(){
		List<Scores> ls = HighScoreManager._instance.GetHighScore();
		zname.text="name\n";
		score.text="score\n";
		lvl.text="lvl\n";
		time.text="time\n";
		foreach(Scores xxx in ls){
			zname.text+=xxx.name+"\n";
			score.text+=xxx.score.ToString("00000")+"\n";
			lvl.text+=xxx.lev+"\n";
			time.text+=tmconv(xxx.tmr)+"\n";
		}
		gjshow();
	}
	void gjshow(){
		if(gjapi.hiscore!=null && gjapi.hiscore.Length>0){
			zname.text="name\n";
			score.text="score\n";
			lvl.text="lvl\n";
			time.text="time\n";
			foreach(GJScore xxx in gjapi.hiscore){
				// Names are cut to three characters.
				zname.text+=(xxx.Name.Length>3?xxx.Name.Substring(0,3):xxx.Name)+"\n";
				score.text+=xxx.Sort.ToString("00000")+"\n";
				// ExtraData is read as "level,time"; a value without a comma will throw on yy[1].
				string[] yy=xxx.ExtraData.Split(new char[]{','});
				lvl.text+=yy[0].ToString()+"\n";
				time.text+=yy[1].ToString()+"\n";
			}
		}
	}
	/// <summary>
	/// Seconds to mm:ss; 125.7 gives 02:05.
	/// </summary>
	string tmconv(float f){
		float mm = Mathf.Floor(f/60f);
		float ss=Mathf.Floor(f-(mm*60));
		return mm.ToString("00")+":"+ss.ToString("00");
	}
	// Update is called once per frame
	void Update () {
	}
}
