using UnityEngine;

public class UIToSceneScript : MonoBehaviour {


	
	int width = 720;
	int height = 1280;

	void Start () {
		// The integer division runs before the float conversion. A 1080x1920 screen gives 720, so
		// the scale is 1.
		float widthb = (Screen.width * height/Screen.height)  * 1.0f;
		float bb = (widthb) / width;
		float b = bb  ;


		if(ItemCamera.camera != null){
			transform.localScale = new Vector3(bb*ItemCamera.camera.orthographicSize,b*ItemCamera.camera.orthographicSize,1);
		}else{
			transform.localScale = new Vector3(bb,b,1);
		}


	}
}
