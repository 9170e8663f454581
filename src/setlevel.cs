/*
 * On enable, stores levl as manager.level and calls banyakawan. For "L-1" to "L-4" it also sets
 * the playershoot bullet count, spread and missile count. L-2 leaves jmlmisil as it was, and other
 * names change no weapon settings.
 */
using UnityEngine;

public class setlevel : MonoBehaviour {
	public string levl;
	private playershoot ply;
	private manager mgr;
	public setlevel(){
	}
	void Awake () {
		mgr=FindObjectOfType<manager>();
	}
	
	// Use this for initialization
	void Start () {
	
	}
	void OnEnable () {
		manager.level=levl;
		mgr.banyakawan();
		ply=FindObjectOfType<playershoot>();
		if(levl=="L-1"){
			ply.jml=3;
			ply.angle=14;
			ply.jmlmisil=0;
		}else if(levl=="L-2"){
			ply.jml=4;
			ply.angle=24f;
		}else if(levl=="L-3"){
			ply.jml=4;
			ply.angle=24f;
			ply.jmlmisil=2;
		}else if(levl=="L-4"){
			ply.jml=4;
			ply.angle=24f;
			ply.jmlmisil=4;
		}
	}
	// Update is called once per frame
	void Update () {
	
	}
}
