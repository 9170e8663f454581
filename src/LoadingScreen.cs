using UnityEngine;

/// <summary>
/// The scene's loading text, hidden until show() is called before a scene load.
/// </summary>
public class LoadingScreen : MonoBehaviour {
	private static LoadingScreen ls;
	void Awake () {
		ls=this;
		renderer.enabled=false;
	}
	public static void show(){
		if(ls){
			ls.renderer.enabled=true;
		}
	}
}
