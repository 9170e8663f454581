using UnityEngine;

public class tex3d : MonoBehaviour {
	public int layeri;
	public string layername;
	// Use this for initialization
	public tex3d(){
	}
	/// <summary>
	/// Text meshes have no sorting layer field in the inspector, so it is set from code.
	/// </summary>
	void Start () {
		renderer.sortingLayerName=layername;;
	}
	
	// Update is called once per frame
	void Update () {
	}
}
