/*
 * Runs the main menu. Start loads saved game data, wires each button's click handler, starts the
 * looping menu music and sets the audio button sprites. The mode buttons record the chosen mode in
 * GameSetting.gameMode and leave scene loading to LoadingUI. The audio buttons flip static mute
 * flags on AudionManger and redraw the sprites.
 */
using UnityEngine;

public class StartUI : MonoBehaviour {
	public UIEventListener startButton;
	public UILabel startButtonLabel;
	public UIEventListener unlimiteGameButon;
	public UILabel unlimiteGameButtonLabe;
	public UIEventListener musicButton;
	public UIEventListener soundButton;
	public UIEventListener storeButton;

	// Use this for initialization
	void Start () {
		GameManger.Load();
		startButton.onClick += new UIEventListener.VoidDelegate(startButton_OnClick);
		unlimiteGameButon.onClick +=new UIEventListener.VoidDelegate(unlimiteGameButton_OnClick);
		AudionManger.inter.Play("Happy Rainbow Islands - Short Loop 2" , true , true );
		musicButton.onClick +=new UIEventListener.VoidDelegate(musicButton_OnClick);
		soundButton.onClick +=new UIEventListener.VoidDelegate(soundButton_OnClick);
		storeButton.onClick +=new UIEventListener.VoidDelegate(storeButton_OnClick);
		

		// Run once here so the sprites match the current mute flags before any click.
		ShowButtonTexture();
	}
	void Update () {
		// Only on Android: the back key goes to a Java cross-promotion class on the activity's UI
		// thread; if its onBackPressed returns true it has handled the key, otherwise its exit
		// prompt is shown.
		if (Input.GetKeyDown (KeyCode.Escape) && Application.platform == RuntimePlatform.Android)
		{
			AndroidJavaClass player = new AndroidJavaClass("com.unity3d.player.UnityPlayer"); 
			AndroidJavaObject activity = player.GetStatic<AndroidJavaObject>("currentActivity");
			AndroidJavaClass crossPromotion = new AndroidJavaClass("com.veldalio.crosspromotion.ZYCrossPromotion"); 
			activity.Call("runOnUiThread", new AndroidJavaRunnable(() => {
				if(crossPromotion.CallStatic<bool>("onBackPressed")){
					return;
				}else{
					crossPromotion.CallStatic("showExitCP");  
				} 
			}));
		}
	}

	void startButton_OnClick(GameObject go){
		LoadingUI.LoadLevel("Level");
		GameSetting.gameMode = GameMode.DefulMode;
	}
	void unlimiteGameButton_OnClick(GameObject go){
		GameSetting.gameMode = GameMode.UnlimitedMode;
		// Unlimited mode resets the level number to 0 and goes straight to the Game scene instead
		// of the Level scene.
		GameManger.curLevelNumber = 0;
		LoadingUI.LoadLevel ("Game");
	}
	void musicButton_OnClick(GameObject go){
		AudionManger.musiceOff = !AudionManger.musiceOff;
		ShowButtonTexture();
	}
	void soundButton_OnClick(GameObject go){
		AudionManger.soundOff = !AudionManger.soundOff;
		ShowButtonTexture();
	}
	void storeButton_OnClick(GameObject go){
		LoadingUI.LoadLevel("Store");
	}

	/// <summary>
	/// Sprites are set on each button's tween target, the widget UIButton tints, not on the
	/// listener object itself.
	/// </summary>
	void ShowButtonTexture(){
		if(AudionManger.musiceOff){
			musicButton.GetComponent<UIButton>().tweenTarget.GetComponent<UISprite>().spriteName = "MusicButton_Off";
		}else{
			musicButton.GetComponent<UIButton>().tweenTarget.GetComponent<UISprite>().spriteName = "MusicButton_On";

		}
		if(AudionManger.soundOff){
			soundButton.GetComponent<UIButton>().tweenTarget.GetComponent<UISprite>().spriteName = "SoundButton_Off";
		}else{
			soundButton.GetComponent<UIButton>().tweenTarget.GetComponent<UISprite>().spriteName = "SoundButton_On";
		}
	}
}
