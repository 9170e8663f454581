/*
 * SaveHighScore loads the stored list through GetHighScore, inserts the new entry at its rank and
 * rewrites the first ten slots, four keys each. _instance points at whichever instance last ran
 * Awake.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Keeps the ten best local scores in PlayerPrefs, as "hs0score", "hs0name" and so on, best first.
/// </summary>
public class HighScoreManager : MonoBehaviour {
	public static HighScoreManager _instance;
	void Awake () {
		_instance=this;
	}
	public void SaveHighScore(string name,int score,string lev,float tmr){
		List<Scores> ls=GetHighScore();
		int i=0;
		// Moves past every equal or higher score, so a tie goes below older entries: saving 300
		// into 500, 300 gives 500, 300, 300.
		while(i<ls.Count && ls[i].score>=score){
			i++;
		}
		Scores sc=new Scores();
		sc.name=name;
		sc.score=score;
		sc.lev=lev;
		sc.tmr=tmr;
		ls.Insert(i,sc);
		for(int j=0;j<ls.Count && j<10;j++){
			PlayerPrefs.SetString("hs"+j+"name",ls[j].name);
			PlayerPrefs.SetInt("hs"+j+"score",ls[j].score);
			PlayerPrefs.SetString("hs"+j+"lev",ls[j].lev);
			PlayerPrefs.SetFloat("hs"+j+"tmr",ls[j].tmr);
		}
	}
	public List<Scores> GetHighScore(){
		List<Scores> ls=new List<Scores>();
		for(int i=0;i<10 && PlayerPrefs.GetInt("hs"+i+"score",-1)>=0;i++){
			Scores sc=new Scores();
			sc.name=PlayerPrefs.GetString("hs"+i+"name","");
			sc.score=PlayerPrefs.GetInt("hs"+i+"score",0);
			sc.lev=PlayerPrefs.GetString("hs"+i+"lev","");
			sc.tmr=PlayerPrefs.GetFloat("hs"+i+"tmr",0);
			ls.Add(sc);
		}
		return ls;
	}
}
