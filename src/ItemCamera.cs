/*
 * Publishes the item camera through static handles, fits its orthographic size to the screen ratio
 * on Awake, and shakes it on request. GameSetting's bubbleEndPos and overspillHideHeight scale
 * with this size.
 */
using UnityEngine;

public class ItemCamera : MonoBehaviour {
	public static Camera camera;
	public static ItemCamera inter;
	
	private Vector3 startPos;
	
	private bool playShock=false;
	private float time;
	private int shockNumber;
	private float timeNote=0.2f;
	private Vector3 shockDir;
	
	
	void Awake(){
		startPos=transform.localPosition;
		inter=this;
		if (GetComponent<Camera>() != null) {
			camera = GetComponent<Camera>();
		}
		// A width-to-height ratio of 0.5625 gives size 1, a narrower 0.5 gives 1.09375, and a
		// wider 0.75 gives 0.71875.
		camera.orthographicSize=1-(Screen.width*1.0f/Screen.height-0.5625f)*1.5f;
	}
	
	
	void Update () {
		//震动
		if (playShock) {
			// At the end of each timeNote interval, 0.2 seconds at first and then 0.01 to 0.02, a
			// new random direction is picked; after ten picks the camera returns to its start.
			if(Time.time-time>timeNote){
				time=Time.time;
				timeNote=Random.Range(0.01f,0.02f);
				shockNumber++;
				shockDir=new Vector3(Random.Range(-1.1f,1.1f),Random.Range(-1.1f,1.1f),Random.Range(-1.1f,1.1f));
			}
			transform.Translate(shockDir*Time.deltaTime);
			if(shockNumber>=10){
				playShock=false;
				transform.localPosition=startPos;
			}
		}
	}
	
	/// <summary>
	/// 震动屏幕
	/// </summary>
	public static void PlayShock(){
		// Resets the count, so a call during a shake extends it.
		inter.playShock=true;
		inter.shockNumber=0;
	}
}
