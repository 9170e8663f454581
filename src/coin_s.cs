using UnityEngine;

public class coin_s : MonoBehaviour
{
	public float speed;
	private GameObject ply;

	// Use this for initialization
	void Start ()
	{
		ply = GameObject.FindGameObjectWithTag("Player");
	}

	// Update is called once per frame
	void Update ()
	{
		// Speed is world units per second; ply is looked up once, so the coin needs a Player
		// present at Start.
		transform.position = Vector3.MoveTowards(transform.position,ply.transform.position,speed*Time.deltaTime);
	}
}
