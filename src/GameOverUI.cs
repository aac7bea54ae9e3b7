/*
 * Drives one end-of-round panel that serves three cases: level passed, game over, and the
 * gamePuash state. Show arms a timer; Update waits 2.5 seconds, plays the legacy animation and
 * fills the panel through ShowUI. Each frame after the animation stops, Update calls
 * PlayShowedAnimation so ShowStar can reveal earned stars one tween at a time, and at 3.5 seconds
 * it asks ADManger for one interstitial. ShowNow skips the wait. ShowUI also rewires the three
 * buttons, swapping between game-over and gamePuash handler sets, and scores, stars and unlocks
 * are written back through GameManger level data and PlayerDate.
 */
using UnityEngine;

public class GameOverUI : MonoBehaviour {
	public UILabel uiTittp;//ui标题
	public UISprite cartoonAvatar;
	public UISprite[] stars;//UI星星图标
	public GameObject[] starBackgrounds;
	public GameObject levelStarUI;//关卡得星UI
	public UILabel scoreLabel;//得分T
	public UILabel scoreLabelName;
	public UILabel bestScoreLabel;//最高分
	public UILabel bestScoreLabelName;
	public GameObject gameOverDateUI;//UI内容
	public GameObject newRecordUI;//新的纪录UI
	public UILabel newRecordLabel;
	public UIEventListener backButton;
	public UIEventListener nextButton;
	public UIEventListener restartButton;

	/// <summary>
	/// Star count from the last ShowLevelPassUI call; it is static, so it survives between shows,
	/// and PlayShowedAnimation reads it every frame.
	/// </summary>
	static int starNO = 1;
	/// <summary>
	/// Time.time captured by Show; the 2.5 s and 3.5 s thresholds in Update count from here, and
	/// ShowNow leaves it unchanged.
	/// </summary>
	private float time;//UI显示时间
	private bool showed;
	private bool playShowedAnimation;
	/// <summary>
	/// Assigned only in Start; every static method reaches the panel through it, so Start must have
	/// run before Show, ShowNow or HidePuashUI.
	/// </summary>
	static  private GameOverUI inter;
	/// <summary>
	/// Set false only in Start, so the interstitial is requested at most once for the life of this
	/// component.
	/// </summary>
	private bool showAD;

	// Use this for initialization
	void Start () {
		inter = this;
		// Keeps the panel hidden, and its Update stopped, until Show or ShowNow turns it on.
		gameObject.SetActive(false);
		showAD = false;
		scoreLabelName.text = GameLanguage.GetText(Languages.Score);
		bestScoreLabelName.text = GameLanguage.GetText(Languages.Best) +
			GameLanguage.GetText(Languages.Score);
		newRecordLabel.text = GameLanguage.GetText(Languages.newRecord);
	}
	
	// Update is called once per frame
	void Update () {
		// showed stops this from refilling the panel on later frames; ShowNow sets showed itself,
		// so this timed path is skipped.
		if(Time.time - time > 2.5f && ! showed){//动画显示2.5秒后，开始显示UI
			animation.Play();
			showed = true;
			ShowUI();
		}
		if(showed){
			// Repeats every frame once the animation has stopped, which ShowStar needs in order to
			// chain one star tween after another.
			if(!animation.isPlaying){
				PlayShowedAnimation();
			}
			// Counts from time, which ShowNow does not refresh, so after ShowNow this may fire on
			// the first shown frame.
			if(Time.time - time > 3.5f && !showAD){
				ADManger.ShowInterstitial();
				showAD = true;
				Debug.Log("Show InterAD");
			}
		}
	}

	static public void Show(){
		inter.gameObject.SetActive(true);
		inter.time = Time.time;
	}

	static public void ShowNow(){
		inter.gameObject.SetActive(true);
		inter.animation.Play();
		ShowUI();
		inter.showed = true;
	}

	static public void HidePuashUI(){
		// Closes the gamePuash panel by calling the handler the next button carries in the
		// gamePuash state; that handler ignores its argument.
		inter.playButton_OnClick(inter.nextButton.gameObject);
	}

	static private void ShowUI(){//显示UI
		// A finished round picks the pass or game-over view and then swaps in the game-over
		// handlers; otherwise the panel shows the gamePuash view.
		if(GameManger.gameOver){
			if(GameManger.gamePass){
				ShowLevelPassUI();
			}else{
				ShowGameOverUI();
			}
			inter.RemoveGamePuashButtonEvent();
			inter.AddGameOverButtonEvent();
		}else{
			ShowGamePuashUI();
		}
	}

	static private void ShowLevelPassUI(){//显示通关UI
		// When the next level is a DefulLevel it is marked passed and the next button is shown;
		// otherwise the level after it is marked instead. Either unlock happens only when the
		// current level is itself a DefulLevel.
		if(GameManger.nextLevelDate.levelType == LevelType.DefulLevel){
			inter.nextButton.gameObject.SetActive(true);
			if (GameManger.curLevelDate.levelType == LevelType.DefulLevel) {
				GameManger.nextLevelDate.isPass = true;
				GameManger.nextLevelDate.SaveDate();
			}
		}else{
			if (GameManger.curLevelDate.levelType == LevelType.DefulLevel) {
				GameManger.nextToNextLevelDate.isPass = true;
				GameManger.nextToNextLevelDate.SaveDate();
			}
		}
		
		// Restart is offered only on DefulLevel levels.
		if(GameManger.curLevelDate.levelType == LevelType.DefulLevel){
			inter.restartButton.gameObject.SetActive(true);
		}else{
			inter.restartButton.gameObject.SetActive(false);
		}

		inter.uiTittp.text = "Level Pass";
		// The title text is set but hidden at once; ShowStar also hides the title for any nonzero
		// count.
		inter.uiTittp.gameObject.SetActive(false);
		inter.cartoonAvatar.gameObject.SetActive(false);
		// Score ratio against maxItemNumber × 600. For example, maxItemNumber 50 gives 30000, and
		// a score of 15000 gives 0.5, which falls in [0.4, 0.7) and earns 2 stars; below 0.4 earns
		// 1 star, and 0.7 or more earns 3.
		float gameSocrePro = (float)GameManger.gameScore / (GameManger.curLevelDate.maxItemNumber * 600);
		if(gameSocrePro < 0.4f){
			starNO = 1;
		}else if(gameSocrePro < 0.7f ){
			starNO = 2;
		}else {
			starNO = 3;
		}
		inter.scoreLabel.text = BobbleTools.NormalizedDigital(GameManger.gameScore);//设置分数
		// lastScore always takes this round's score; highestScore and the new-record badge change
		// only when the score is strictly higher, so a tie shows the stored best.
		GameManger.curLevelDate.lastScore = GameManger.gameScore;
		if(GameManger.gameScore > GameManger.curLevelDate.highestScore){//如果是当前最高分
			GameManger.curLevelDate.highestScore = GameManger.gameScore;
			inter.bestScoreLabel.text = inter.scoreLabel.text;
			inter.newRecordUI.SetActive(true);
		}else{
			inter.bestScoreLabel.text = BobbleTools.NormalizedDigital(GameManger.curLevelDate.highestScore);
			inter.newRecordUI.SetActive(false);
		}
		// The stored star count is only raised here, never lowered, before SaveDate writes the
		// level data.
		if(starNO > GameManger.curLevelDate.starNumber){
			GameManger.curLevelDate.starNumber = starNO;
		}
		GameManger.curLevelDate.SaveDate();
	}

	static private void ShowGameOverUI(){//显示游戏结束UI
		inter.nextButton.gameObject.SetActive(false);
		inter.uiTittp.gameObject.SetActive(true);
		inter.uiTittp.text = GameLanguage.GetText(Languages.gameOver);
		inter.ShowStar(0);
		AudionManger.inter.Play("GameOver");
		AudionManger.inter.StopMusice();
		// DefulMode shows only the avatar and no score. The other mode compares against
		// PlayerDate.unlimitedModeBestScore and saves only a strictly higher score.
		if(GameSetting.gameMode == GameMode.DefulMode){
			inter.cartoonAvatar.gameObject.SetActive(true);
			inter.cartoonAvatar.spriteName = "CartoonAvatar02";
			inter.cartoonAvatar.MakePixelPerfect();
			inter.newRecordUI.SetActive(false);
		}else{//无限模式
			// Reactivates the score block that ShowStar(0) just hid, so score and best are
			// visible.
			inter.gameOverDateUI.SetActive(true);
			inter.cartoonAvatar.gameObject.SetActive(false);
			inter.scoreLabel.text = BobbleTools.NormalizedDigital(GameManger.gameScore);
			//判断最高记录  begin
			if(GameManger.gameScore > PlayerDate.unlimitedModeBestScore){
				PlayerDate.unlimitedModeBestScore = GameManger.gameScore;
				PlayerDate.SaveUnlimitedScore();
				inter.bestScoreLabel.text = inter.scoreLabel.text;
				inter.newRecordUI.SetActive(true);
			}else{
				inter.bestScoreLabel.text = BobbleTools.NormalizedDigital(PlayerDate.unlimitedModeBestScore);
				inter.newRecordUI.SetActive(false);
			}
			//判断最高记录  end
		}
	}

	static private void ShowGamePuashUI(){
		inter.nextButton.gameObject.SetActive(true);
		inter.cartoonAvatar.gameObject.SetActive(true);
		inter.cartoonAvatar.spriteName = "CartoonAvatar01";
		inter.cartoonAvatar.MakePixelPerfect();
		inter.newRecordUI.SetActive(false);
		inter.uiTittp.gameObject.SetActive(true);
		inter.uiTittp.text = GameLanguage.GetText(Languages.gamePuash);
		inter.ShowStar(0);//隐藏星星
		// Both handler sets are removed before the gamePuash set is added, so reopening does not
		// stack duplicate subscriptions or leave game-over handlers on the buttons.
		inter.RemoveGameOverButtonEvent();
		inter.RemoveGamePuashButtonEvent();
		inter.AddGamePuashButtonEvent();
	}

	private void PlayShowedAnimation(){//播放动画显示后，触发UI动画
		// Stars are drawn only for a passed round; game over and gamePuash keep the ShowStar(0)
		// state.
		if(GameManger.gameOver){
			if(GameManger.gamePass){
				ShowStar(starNO);//显示星星
			}
		}
	}

	/// <summary>
	/// Zero hides every star, the star panel and the score block, and shows the title; other counts
	/// do the reverse and reveal stars. Because this runs every frame, each activeSelf check starts
	/// a star's tween and sound only once.
	/// </summary>
	private void ShowStar(int starNumber){
		if(starNumber == 0){
			for(int i = 0; i < stars.Length; i ++){//三颗星都隐藏
				stars[i].gameObject.SetActive(false);
			}
			levelStarUI.SetActive(false);
			gameOverDateUI.SetActive(false);
			uiTittp.gameObject.SetActive(true);
		}else{
			levelStarUI.SetActive(true);
			gameOverDateUI.SetActive(true);
			uiTittp.gameObject.SetActive(false);
			switch(starNumber){
			// One star uses the middle slot and hides the two outer backgrounds.
			case 1:
				if(! stars[1].gameObject.activeSelf){
					stars[1].gameObject.SetActive(true);
					stars[1].spriteName = "Star";
					stars[1].GetComponent<TweenScale>().Play();
					AudionManger.inter.Play("tree_drop");
				}
				starBackgrounds[0].SetActive(false);
				starBackgrounds[2].SetActive(false);
				break;
			// Two stars fill the outer slots, with star 2 waiting until star 0's TweenScale is no
			// longer enabled; the middle background is hidden.
			case 2:
				if(!stars[0].gameObject.activeSelf){
					stars[0].gameObject.SetActive(true);
					stars[0].spriteName = "Star";
					stars[0].GetComponent<TweenScale>().Play();
					AudionManger.inter.Play("tree_drop");
				}
				if(!stars[0].GetComponent<TweenScale>().enabled 
				   && ! stars[2].gameObject.activeSelf){
					stars[2].gameObject.SetActive(true);
					stars[2].spriteName = "Star";
					stars[2].GetComponent<TweenScale>().Play();
					AudionManger.inter.Play("tree_drop");
				}
				starBackgrounds[1].SetActive(false);
				break;
			// Three stars appear left to right, each waiting until the previous star's TweenScale
			// is disabled.
			case 3:
				if(!stars[0].gameObject.activeSelf){
					stars[0].gameObject.SetActive(true);
					stars[0].spriteName = "Star";
					stars[0].GetComponent<TweenScale>().Play();
					AudionManger.inter.Play("tree_drop");
				}
				if(!stars[0].GetComponent<TweenScale>().enabled
				   && !stars[1].gameObject.activeSelf){
					stars[1].gameObject.SetActive(true);
					stars[1].spriteName = "Star";
					stars[1].GetComponent<TweenScale>().Play();
					AudionManger.inter.Play("tree_drop");
				}
				if(!stars[1].GetComponent<TweenScale>().enabled
				   && !stars[2].gameObject.activeSelf){
					stars[2].gameObject.SetActive(true);
					stars[2].spriteName = "Star";
					stars[2].GetComponent<TweenScale>().Play();
					AudionManger.inter.Play("tree_drop");
				}
				break;
			}
		}
	}

	//添加并移除按钮事件 begin
	private void AddGameOverButtonEvent(){
		backButton.onClick += backButton_OnClick;
		nextButton.onClick += nextButton_OnClick;
		restartButton.onClick += restartButton_OnClick;
	}

	private void RemoveGameOverButtonEvent(){
		backButton.onClick -= backButton_OnClick;
		nextButton.onClick -= nextButton_OnClick;
		restartButton.onClick -= restartButton_OnClick;
	}

	private void AddGamePuashButtonEvent(){
		backButton.onClick += backButton_OnClick;
		nextButton.onClick += playButton_OnClick;
		restartButton.onClick += restartButton_OnClick;
	}

	private void RemoveGamePuashButtonEvent(){
		backButton.onClick -= backButton_OnClick;
		nextButton.onClick -= playButton_OnClick;
		restartButton.onClick -= restartButton_OnClick;
	}

	//添加并移除按钮事件 end

	private void backButton_OnClick(GameObject go)
	{
		// DefulMode returns to the Level scene; any other mode returns to Start.
		if(GameSetting.gameMode == GameMode.DefulMode){
			LoadingUI.LoadLevel("Level");
		}else{
			LoadingUI.LoadLevel("Start");
		}
	}
	
	private void nextButton_OnClick(GameObject go)
	{
		// Does nothing on the container's last level. If the next level is not a DefulLevel, it
		// acts as the back button instead of advancing.
		if(GameManger.curLevelNumber < GameManger.curLevelContainer.levelDates.Count - 1){
			if(GameManger.nextLevelDate.levelType == LevelType.DefulLevel){
				GameManger.curLevelNumber ++;
				LoadingUI.LoadLevel("Game");
			}else{
				backButton_OnClick(go);
			}
		}
	}

	private void playButton_OnClick(GameObject go)
	{
		GameManger.gamePuash = false;
		gameObject.SetActive(false);
		// Besides hiding the panel, this moves it to local y 940 and clears the showed flags, so
		// the next Show runs the timed sequence from the start.
		transform.localPosition = new Vector3(0,940,0);
		showed = false;
		playShowedAnimation = false;
	}
	
	private void restartButton_OnClick(GameObject go)
	{
		LoadingUI.LoadLevel("Game");
	}
}
