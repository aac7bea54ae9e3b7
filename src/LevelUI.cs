/*
 * One tile of the level-select grid. SetLevel binds a level by index, loads its saved data and
 * picks the look: a passed DefulLevel shows its number and stars, a locked one shows a lock icon
 * and empty stars, and any other type shows its gold price. Passed tiles past index 4 also push
 * SelectLevelUI.levelBarValue forward, so the list opens near the furthest passed level. Clicking
 * a passed tile sets GameManger.curLevelNumber and asks SelectLevelUI to load it, charging gold
 * first for a goldLevel.
 */
using UnityEngine;

public class LevelUI : MonoBehaviour {
	public GameObject dateUI;
	public UIEventListener joinLevelButton;
	public UILabel levelNumberLabel;
	public UILabel lastScoreLabel;
	public UILabel highestScoreLabel;
	public UISprite[] stars;//UISprte背景
	public UISprite levelBackground;

	private int levelNumber;
	private BobbleLevelDate levelDate;

	// Use this for initialization
	void Start () {
		joinLevelButton.onClick += joinLevelBtton_OnClick;
	}

	public void SetLevel(BobbleLevelContainer levelContainer, int levelNO){
		levelNumber = levelNO;
		// levelNO must be a valid index into levelDates; the tile keeps levelDate for the click
		// handler.
		levelDate = levelContainer.levelDates[levelNO];
		levelDate.LoadDate();
		lastScoreLabel.text = BobbleTools.NormalizedDigital(levelDate.lastScore);
		highestScoreLabel.text = BobbleTools.NormalizedDigital(levelDate.highestScore);
		if(levelDate.levelType == LevelType.DefulLevel){
			if(levelDate.isPass){
				levelBackground.spriteName = "DefulLevelIcon";
				levelNumberLabel.gameObject.SetActive(true);
				levelNumberLabel.text = "[ffffff]" + GameLanguage.GetText(Languages.Level) +
					"\n[ffd801]" + (levelNumber + 1).ToString();
				levelNumberLabel.fontSize = 40;
				SetStar(levelDate.starNumber);

				// Example: index 8 of 40 levels gives (8 - 3) / 40 = 0.125. The static value only
				// rises, and SelectLevelUI copies it to its bar after every tile is set.
				if(levelNumber > 4){
					float levelBarValue = (levelNO - 3) * 1.0f / levelContainer.levelDates.Count;
					if(levelBarValue > SelectLevelUI.levelBarValue){
						SelectLevelUI.levelBarValue = levelBarValue;
					}
				}
			}else{
				levelBackground.spriteName = "DefulLevelLockIcon";
				levelNumberLabel.gameObject.SetActive(false);
				SetStar(0);
			}
		}else{//金币模式
			levelBackground.spriteName = "GameUIGoldLevelBack";
			levelNumberLabel.text = "[ff8605]x" + levelDate.needGoldNO.ToString(); 
			levelNumberLabel.fontSize = 25;
			SetStar(levelDate.starNumber);
		}
	}

	/// <summary>
	/// true shows the data and enables the collider so the tile can be clicked; false hides both.
	/// </summary>
	public void Hide(bool show){
		dateUI.SetActive(show);
		if(collider != null){
			collider.enabled = show;
		}
	}

	/// <summary>
	/// Counts outside 0 to 3 leave the sprites as they were.
	/// </summary>
	private void SetStar(int starNO){
		switch (starNO){
		case 0://全星隐藏
			stars[0].spriteName = "StarNull";
			stars[1].spriteName = "StarNull";
			stars[2].spriteName = "StarNull";
			break;
		case 1://一颗星
			stars[0].spriteName = "Star";
			stars[1].spriteName = "StarNull";
			stars[2].spriteName = "StarNull";
			break;
		case 2://二颗星
			stars[0].spriteName = "Star";
			stars[1].spriteName = "Star";
			stars[2].spriteName = "StarNull";
			break;
		case 3://三颗星
			stars[0].spriteName = "Star";
			stars[1].spriteName = "Star";
			stars[2].spriteName = "Star";
			break;
		}
	}

	private void joinLevelBtton_OnClick(GameObject go)
	{
		if(SelectLevelUI.loadingLevel){//正在加载二级，则不在响应点击事件
			return;
		}
		// A locked tile only shows a tip naming the level.
		if(levelDate.isPass)
		{
			bool isGoldLevel = false;
			if(levelDate.levelType == LevelType.goldLevel){//金币关卡
				isGoldLevel = true;
				// Gold exactly equal to the price is enough; the gold is spent and saved before
				// loading, and a shortfall shows a tip and stops.
				if(PlayerDate.playerGold - levelDate.needGoldNO >= 0){
					PlayerDate.playerGold -= levelDate.needGoldNO;//消费金币解锁
					PlayerDate.Save();
				}else{
					TipsUI.Show(GameLanguage.GetText(Languages.store_GoldLack));
					return;
				}
				// Spawns a GoldTailing effect at the gold label and aims its MoveToTarget at this
				// tile.
				GameObject moveToPrefab = NGUITools.AddChild(SelectLevelUI.inter.gameObject,
				           Resources.Load("Particle/GoldTailing", typeof(GameObject)) as GameObject);
				moveToPrefab.transform.position = SelectLevelUI.inter.goldLabel.transform.position;
				moveToPrefab.GetComponent<MoveToTarget>().target = transform;
				
			}
			GameManger.curLevelNumber = levelNumber;
			// Gold levels get a 0.8 s delay in SelectLevelUI before the scene load.
			SelectLevelUI.LoadLevel(isGoldLevel);
		}else{
			TipsUI.Show("[ffffff]"+GameLanguage.GetText(Languages.Level) + 
				"[ffd801]" + (levelNumber + 1).ToString() + ": " + 
				GameLanguage.GetText(Languages.level_lock));
		}
	}
}
