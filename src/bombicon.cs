using UnityEngine;
using System.Collections.Generic;

public class bombicon : MonoBehaviour
{
	public playershoot ply;
	public GameObject bicon;
	public Transform poss;
	public float jarak;

	// Use this for initialization
	void Start ()
	{
		bicon.CreatePool();
		// One icon per bomb, read only once at Start, laid out to the right of poss every jarak
		// units.
		int jml = ply.jmlbomb;

		for(int i=0;i<jml;i++){
			Vector3 pos = poss.position;
			pos.x += ((float)i)*jarak;
			GameObject go = bicon.Spawn(pos);
			arr.Add(go);
		}
	}

	List<GameObject> arr = new List<GameObject>();

	// Update is called once per frame
	void Update ()
	{

	}
}
