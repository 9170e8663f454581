using UnityEngine;

/// <summary>
/// A cloud that scrolls down at speed units per second and wraps back above the top, or is
/// recycled there when dest is set.
/// </summary>
public class awan_s : MonoBehaviour {
	public static float speed=300;
	public static float guidpos;
	public bool dest;
	public awan_s(){
	}
	/// <summary>
	/// Spreads the first clouds down the screen, 96 units apart.
	/// </summary>
	public void startpos(){
		transform.position=new Vector3(Random.Range(-160f,160f),240f-guidpos,0);
		guidpos+=96f;
	}
	// Update is called once per frame
	void Update () {
		Vector3 pos=transform.position;
		pos.y-=speed*Time.deltaTime;
		if(pos.y < -306f){
			if(dest){
				gameObject.Recycle();
			}else{
				pos=new Vector3(Random.Range(-160f,160f),306f,0);
			}
		}
		transform.position=pos;
	}
}
