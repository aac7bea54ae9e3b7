/*
 * Runs the in-game HUD. Awake publishes the gold label transform and the panel as statics, and
 * MoveToTarget falls back on that transform as its target. Start wires the four buttons, fills the
 * level or best label according to game mode and starts the music. Update animates the current and
 * next item previews whenever BubbleFire's item data changes, eases the progress bar, refreshes
 * the score, gold and prop counts, and maps Escape to opening or closing the gamePuash panel
 * through GameOverUI.
 */
using UnityEngine;

public class GameUI : MonoBehaviour {
	public UIPanel gameUIPanel;
	public UIEventListener backButton;
	public UIEventListener switchingBubbleButton;
	public UIEventListener riseButton;
	public UIEventListener flameButton;
	public UITexture curItemTexture;
	public UISprite curItemColor;
	public UITexture nextItemTexture;
	public UITexture flameItemTexture;
	public UILabel gameLevelName;
	public UILabel gameLevel;
	public UILabel gameScore;
	public UILabel playerGoldLabel;
	static public Transform goldUITransform;
	public UILabel playerRiseNumberLabel;
	public UILabel playerFlameNumberLabel;
	public UISlider levelBar;
	static public UIPanel uiPanel;

	// Use this for initialization
	void Awake () {
		goldUITransform = playerGoldLabel.transform;
		uiPanel = gameUIPanel;
	}

	void Start(){
		Debug.Log("CurLevelMaxItem:" + GameManger.curLevelDate.maxItemNumber);

		backButton.onClick += backButton_OnClick;
		switchingBubbleButton.onClick += switchingBubbleButton_OnClick;
		flameButton.onClick += flameButton_OnClick;
		riseButton.onClick += riseButton_OnClick;
		if(GameSetting.gameMode == GameMode.DefulMode)
		{
			gameLevel.text = (GameManger.curLevelNumber + 1).ToString();
			gameLevelName.text = GameLanguage.GetText(Languages.Level);
		}else{
			gameLevel.text = BobbleTools.NormalizedDigital(PlayerDate.unlimitedModeBestScore);
			gameLevelName.text = GameLanguage.GetText(Languages.Best);
		}
		AudionManger.inter.Play("Happy Rainbow Islands - Full",true);
		curItemTexture.mainTexture = BubbleFire.curItemDate.itemTexture;
		nextItemTexture.mainTexture = BubbleFire.nextItemDate.itemTexture;
	}

	// Update is called once per frame
	void Update () {
		// A mismatch between the shown textures and BubbleFire's data starts a two-step swap
		// across frames. First the current preview is hidden and a move animation plays; then,
		// once that animation has stopped, the new textures are shown with a scale animation.
		if(curItemTexture.mainTexture != BubbleFire.curItemDate.itemTexture || 
		   nextItemTexture.mainTexture != BubbleFire.nextItemDate.itemTexture){
			//当前道具或下一个道具有变化
			if(BubbleFire.isFireProps){//发射道具
				// When props are shot, the flame preview moves into the current slot, and the next
				// preview takes the old current texture with its move animation rewound rather
				// than played.
				if(curItemTexture.gameObject.activeSelf){
					if(!flameItemTexture.animation.isPlaying){
						flameItemTexture.animation.Play("Flame_MoveToCurItem");
						nextItemTexture.mainTexture = curItemTexture.mainTexture;
						nextItemTexture.animation.Rewind("NextItemTexture_MoveToCurItem");
						curItemTexture.gameObject.SetActive(false);
					}
				}else{
					if(!flameItemTexture.animation.isPlaying){
						curItemTexture.gameObject.SetActive(true);
						curItemTexture.mainTexture = BubbleFire.curItemDate.itemTexture;
						curItemColor.color = BobbleColor.GetColor(BubbleFire.curItemDate.bubbleColor,0.7f);
						nextItemTexture.mainTexture = BubbleFire.nextItemDate.itemTexture;
						flameItemTexture.animation.Play("Flame_Scale");
						nextItemTexture.animation.Play("NextItemTexture_Scale");
					}
				}
			}else{
				if(curItemTexture.gameObject.activeSelf){
					if(! nextItemTexture.animation.isPlaying){
						nextItemTexture.animation.Play("NextItemTexture_MoveToCurItem");
						curItemTexture.gameObject.SetActive(false);
					}
				}else{
					if(!nextItemTexture.animation.isPlaying){
						curItemTexture.gameObject.SetActive(true);
						curItemTexture.mainTexture = BubbleFire.curItemDate.itemTexture;
						curItemColor.color = BobbleColor.GetColor(BubbleFire.curItemDate.bubbleColor,0.7f);
						nextItemTexture.mainTexture = BubbleFire.nextItemDate.itemTexture;
						nextItemTexture.animation.Play("NextItemTexture_Scale");
					}
				}
			}
		}
		// Progress is 1 minus the rows loaded plus the rows on the board, divided by
		// itemVerticalCount; for example, 10 + 20 of 60 rows gives 0.5. The bar only moves up,
		// closing deltaTime of its gap each frame, so it eases toward the target.
		float curValue = 1.0f -
			((BobbleReaTimeLevelLoading.getLoadRowNumber +
		  GameManger.curRowTotal) * 1.0f) / GameManger.curLevelDate.itemVerticalCount;
		if(curValue > levelBar.value){
			levelBar.value += (curValue - levelBar.value) * Time.deltaTime;
		}
		gameScore.text = BobbleTools.NormalizedDigital(GameManger.gameScore);
		playerGoldLabel.text = "x" + PlayerDate.playerGold.ToString();
		playerRiseNumberLabel.text = "x" + PlayerDate.playerRiseNumber.ToString();
		playerFlameNumberLabel.text = "x" + PlayerDate.playerFlameNumber.ToString();
		// Escape is ignored after game over; otherwise it opens the gamePuash panel or, if the
		// panel is already open, closes it.
		if(Input.GetKeyDown(KeyCode.Escape) && !GameManger.gameOver){
			if(!GameManger.gamePuash){
				backButton_OnClick(backButton.gameObject);
			}else{
				GameOverUI.HidePuashUI();
			}
		}
	}

	private void OnApplicationPause(){
		if(Input.GetKeyDown(KeyCode.Escape)){
			backButton_OnClick(backButton.gameObject);
		}
	}

	private void backButton_OnClick(GameObject go)
	{
		GameManger.gamePuash = true;
		// ShowNow shows the gamePuash view because gameOver is false here; the gamePuash flag is
		// what Escape in Update checks to close it again.
		GameOverUI.ShowNow();
	}
	
	private void switchingBubbleButton_OnClick(GameObject go)
	{
		BubbleFire.SwitchingBubble();
	}

	private void flameButton_OnClick(GameObject go)
	{
		if(GameManger.CanFireFlameBomb()){
			BubbleFire.SwitchingFlameBubble();
		}
	}

	private void riseButton_OnClick(GameObject go)
	{
		GameManger.DoRiseProps();
	}
}
