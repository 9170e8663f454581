/*
 * Counts the children that lack enGun1, so sisa holds the number of gun children. The group
 * destroys itself once only that many children remain.
 */
using UnityEngine;

public class engrup : MonoBehaviour {

	private int jmlall,sisa;

	void Start () {
	
		for(int i=0; i < transform.childCount; i++){
			Transform anak = transform.GetChild(i);
			if(anak.GetComponent<enGun1>() == null){
				jmlall +=1;
			}
		}
		
		sisa = transform.childCount - jmlall;	
	}
	
	void Update () {
	
		if(transform.childCount == sisa){
			Destroy(gameObject);
		}
		
	}//update
	
}//class
