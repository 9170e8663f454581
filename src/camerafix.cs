/*
 * Runs each frame, in edit mode too. It sets the orthographic size to half of rheight and shrinks
 * the viewport to the ratiow:ratioh aspect, letterboxing or pillarboxing the rest.
 */
using UnityEngine;

[ExecuteInEditMode]
public class camerafix : MonoBehaviour {


	public float camerasize;
	public float ratiow = 16;
	public float ratioh = 9;
	
	public float rwidth =800;
	public float rheight =600;
	
	
	
	// Use this for initialization
	void Start () {
	}
	
	
	void changeratio () {

		float nrb = ratiow/ratioh; 
		float ntp = ((float)Screen.width/(float)Screen.height)/nrb;
		Camera cam = GetComponent<Camera>();
		// A 16:9 target on a 4:3 screen gives ntp 0.75, so the height is 0.75 and it is centred at
		// y 0.125.
		if(ntp < 1f){
			Rect rectz = cam.rect;
			rectz.width =1;
			rectz.height =ntp;
			rectz.x =0;
			rectz.y = (1-ntp)/2f;
			cam.rect = rectz;
		}else{

			float z2 = 1/ntp;
			Rect rectz = cam.rect;
			rectz.width =z2 ;
			rectz.height =1;
			rectz.x =(1f-z2)/2f;
			rectz.y =0;
			cam.rect = rectz;

		}
	}

	void Update () {
		camerasize = rwidth/((rwidth/rheight)*2f);
		Camera cam = GetComponent<Camera>();
		cam.orthographicSize= camerasize;
		changeratio();
	}
}
