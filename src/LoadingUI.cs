/*
 * Curtain transition between scenes. Awake puts both curtains closed at the origin; from Start,
 * Update opens them by easing the top to y 1250 and the bottom to y -1250, then deactivates
 * itself. LoadLevel reactivates it to close them again, and once they are closed it loads the
 * requested scene. close is true while the curtains are shut or opening.
 */
using UnityEngine;

public class LoadingUI : MonoBehaviour {
	public Transform top;//上幕布
	public Transform bottom;//下幕布

	private Transform myTransform;
	public static LoadingUI inter;
	private static string loadLevelName = "Start";
	private static bool loadingLevel;
	private bool playing;
	private bool close = true;
	private Vector3 toPos = new Vector3(0,1250,0);

	void Awake () {
		inter = this;
		myTransform = transform;
		top.localPosition = Vector3.zero;
		bottom.localPosition = Vector3.zero;
		loadingLevel = false;
	}

	void Start(){
		playing = true;
		AudionManger.inter.Play("DEMOLISH Wood & Metal Deep (stereo)");
	}

	void Update(){
		if(playing){
			if(close){//打开幕布
				// Each frame covers 8 × deltaTime of the remaining gap, about 13% at 60 fps, and
				// snaps into place once within 5 units.
				top.localPosition += (toPos - top.localPosition)*Time.deltaTime*8;
				bottom.localPosition += (-toPos - bottom.localPosition) *Time.deltaTime*8;
				if((toPos - top.localPosition).magnitude < 5){
					top.localPosition = toPos;
					bottom.localPosition = -toPos;
					close = false;
					playing = false;
					gameObject.SetActive(false);
				}
			}else{//关闭幕布
				top.localPosition += (Vector3.zero - top.localPosition)*Time.deltaTime*8;
				bottom.localPosition += (-Vector3.zero - bottom.localPosition) *Time.deltaTime*8;
				if(((Vector3.zero) - top.localPosition).magnitude < 5){
					AudionManger.inter.Play("UI Select Medieval Shield Hit (stereo)");
					top.localPosition = Vector3.zero;
					bottom.localPosition = -Vector3.zero;
					close = true;
					playing = false;
					if(loadingLevel){
						Application.LoadLevel(loadLevelName);
					}
				}
			}
		}
	}
	//loadLevel 加载的场景
	static public void LoadLevel(string levelName){
		// Ignored while a load is pending or while the curtains have not finished opening.
		if(!loadingLevel && !inter.close){
			AudionManger.inter.Play("DEMOLISH Wood & Metal (stereo)");
			inter.gameObject.SetActive(true);
			loadLevelName = levelName;
			loadingLevel = true;
			inter.playing = true;
		}
	}
}
