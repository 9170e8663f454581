/*
 * Builds a shadow copy as a child of this object once, in Start, and keeps it matched in Update.
 * With istex it copies the TextMesh settings into a new text object coloured texshadowcolor.
 * Otherwise it copies the sprite as half-transparent black, on sorting layer "awanS" when isawan
 * is set or "shadow" when it is not; this last kind starts hidden, and tdrlll shows it after 0.1
 * s. mulai stays false until the copy exists, so Update does nothing before then. Other components
 * use myshadow directly, as playershield does to hide and show it.
 */
using UnityEngine;
using System.Collections;

public class shadow2d : MonoBehaviour {
	public float xoff;
	public float yoff;
	public bool istex;
	public bool isawan;
	public Color texshadowcolor;
	public GameObject myshadow;
	private SpriteRenderer ospr;
	private SpriteRenderer mspr;
	private TextMesh tm;
	private TextMesh tm2;
	private bool mulai=false;
	// Use this for initialization
	public shadow2d(){
	}
	void Start () {
		zz();
	}
	void zz(){
		if(istex){
			tm=gameObject.GetComponent<TextMesh>();
			myshadow=new GameObject("text shadow");
			tm2=myshadow.AddComponent<TextMesh>();
			tm2.text=tm.text;
			tm2.font=tm.font;	
			tm2.renderer.sharedMaterial=tm.font.material;
			tm2.alignment=tm.alignment;
			tm2.anchor=tm.anchor;
			tm2.lineSpacing=tm.lineSpacing;
			// The source text's sorting layer, one order below it, so the copy draws behind it.
			tm2.renderer.sortingLayerID=tm.renderer.sortingLayerID;
			tm2.renderer.sortingOrder=tm.renderer.sortingOrder-1;
			tm2.fontSize=tm.fontSize;
			tm2.characterSize=tm.characterSize;
			myshadow.transform.parent=gameObject.transform;
			myshadow.transform.localScale=new Vector3(1,1,1);
			myshadow.transform.localPosition=new Vector3(xoff,yoff);
			tm2.color=texshadowcolor;
		}else if(isawan){
			ospr=gameObject.GetComponent<SpriteRenderer>();
			myshadow=new GameObject("my shadow");
			mspr=myshadow.AddComponent<SpriteRenderer>();
			mspr.sprite=ospr.sprite;
			mspr.color=new Color(0,0,0,0.5f);
			myshadow.renderer.sortingLayerName="awanS";
			myshadow.transform.parent=gameObject.transform;
			myshadow.transform.localScale=new Vector3(1,1,1);
			myshadow.transform.localPosition=new Vector3(xoff,yoff);
		}else{
			ospr=gameObject.GetComponent<SpriteRenderer>();
			myshadow=new GameObject("my shadow");
			mspr=myshadow.AddComponent<SpriteRenderer>();
			mspr.sprite=ospr.sprite;
			mspr.color=new Color(0,0,0,0.5f);
			myshadow.renderer.sortingLayerName="shadow";
			myshadow.transform.parent=gameObject.transform;
			myshadow.transform.localScale=new Vector3(1,1,1);
			myshadow.transform.localPosition=new Vector3(xoff,yoff);
			myshadow.renderer.enabled=false;
			StartCoroutine(tdrlll());
		}
		mulai=true;
	}
	IEnumerator tdrlll(){
			yield return new WaitForSeconds(0.1f);
			myshadow.renderer.enabled=true;
	}
	// Update is called once per frame
	void Update () {
		if(mulai){
		// Each frame a sprite shadow is moved to this world position plus the offset, so parent
		// rotation or scale does not turn or stretch the offset. A text shadow keeps only the
		// local offset set when it was made.
		if(!istex && myshadow!=null){
			Vector3 mypos=transform.position;
			mypos=mypos+new Vector3(xoff,yoff,0);
			myshadow.transform.position=mypos;
		}
		if(istex){
			tm2.text=tm.text;		
		}else{
			mspr.sprite=ospr.sprite;
		}
		}
	}
}
