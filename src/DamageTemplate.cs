/*
 * Shows a message from a TextData at its position in its color, then each frame drifts up, fades
 * out and destroys itself once faded, after five seconds, or in two named scenes.
 */
using UnityEngine;
using SylaRiaFramework;
public class DamageTemplate : MonoBehaviour {
	public TextMesh tm;
	float x,y,z;
	float a;
	float t;
	Color col;
	public GameObject obj;
	void Init(ref TextData data){
		x = data.pos.x;
		y = data.pos.y;
		z = data.pos.z-2;
		a = 1;
		t = 1;
		tm = GetComponent<TextMesh> ();
		tm.text = data.mes;
		Destroy (gameObject, 5);
		col = data.color;
		tm.color = col;
	}
	void OnEnable(){
		renderer.enabled = true;
	}
	void Update () {
		y+=0.01f;
		// Alpha starts at 1 and drops 0.01 per frame, so the text is gone after about 100 frames.
		a-=0.01f;
		if(a <= 0){
			Destroy(gameObject);
		}
		if(SceneCreator.Instance.nowScene.name == "PurchaseScene"){
			Destroy(gameObject);
		}
		if(SceneCreator.Instance.nowScene.name == "StatusScene"){
			Destroy(gameObject);
		}
		tm.color= new Color(col.r,col.g,col.b,a);
		transform.position = new Vector3(x,y,z);
	}
}
