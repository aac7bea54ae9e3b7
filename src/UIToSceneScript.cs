/*
 * Scales the object by screen width against a 720x1280 reference, times the item camera's
 * orthographic size when that camera exists.
 */
using UnityEngine;

public class UIToSceneScript : MonoBehaviour {


	
	int width = 720;
	int height = 1280;

	void Start () {
		// Integer arithmetic, truncated: 1080x1920 gives 720, scale 1; 1440x1920 gives 960, scale
		// 1.33.
		float scaledWidth = Screen.width * height/Screen.height;
		float scale = scaledWidth / width;


		if(ItemCamera.camera != null){
			transform.localScale = new Vector3(scale*ItemCamera.camera.orthographicSize,scale*ItemCamera.camera.orthographicSize,1);
		}else{
			transform.localScale = new Vector3(scale,scale,1);
		}


	}
}
