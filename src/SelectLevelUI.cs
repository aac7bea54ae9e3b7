/*
 * Level-select screen. Start makes one LevelUI tile per level under the grid, lets each tile set
 * itself up, then applies the levelBarValue the tiles raised. LateUpdate shows only the tiles near
 * the bar position. A tile click calls LoadLevel, and Update hands off to LoadingUI once the delay
 * has passed.
 */
using UnityEngine;
using System.Collections.Generic;

public class SelectLevelUI : MonoBehaviour {

	public UIEventListener backButton;//UI点击事件,返回开始界面
	public BobbleLevelContainer levelContainer;
	public LevelUI levelUI;
	public UISlider levelBar;
	public GameObject levelUISView;//根对象view
	public UILabel goldLabel;
	public static float levelBarValue;

	private List<LevelUI> levelUIList = new List<LevelUI>();
	private float curLevelBarValue = 1;
	public static SelectLevelUI inter = null;

	private static float loadTime;
	private static float waitTime;
	public static bool loadingLevel;

	void Awake(){
		inter = this;
		levelUIList.Clear();
	}

	// Use this for initialization
	void Start () {
		backButton.onClick += backButton_OnClick;

		for(int i = 0; i < levelContainer.levelDates.Count; i ++){
			GameObject curUIObject = NGUITools.AddChild(levelUISView, levelUI.gameObject);
			LevelUI curLevelView = curUIObject.GetComponent<LevelUI>();
			curLevelView.SetLevel(levelContainer,i);
			levelUIList.Add(curLevelView);
		}
		levelUISView.GetComponent<UIGrid>().Reposition();
		levelBar.value = levelBarValue;
		loadingLevel = false;
	}

	// Update is called once per frame
	void Update () {
		goldLabel.text = "x" + PlayerDate.playerGold.ToString();
		// Runs every frame while a load is pending; LoadingUI drops the repeats once its own load
		// has begun.
		if(loadingLevel && Time.time - loadTime > waitTime){
			LoadingUI.LoadLevel("Game");
		}
		if(Input.GetKeyDown(KeyCode.Escape)){
			backButton_OnClick(backButton.gameObject);
		}
	}

	void LateUpdate(){//除非levelBar.value 发生变化，否则不刷新UI
		if(curLevelBarValue != levelBar.value){
			curLevelBarValue = levelBar.value;
			// Example: a bar at 0.5 with 60 levels gives 30, so tiles 19 to 39 stay visible and
			// the rest are hidden.
			int curLevelNO = Mathf.CeilToInt(levelBar.value * levelContainer.levelDates.Count);
			for(int i = 0; i < levelUIList.Count; i ++){
				if(i > curLevelNO - 12 && i < curLevelNO + 10){
					levelUIList[i].Hide(true);
				}else{
					levelUIList[i].Hide(false);
				}
			}
		}
	}

	private void backButton_OnClick(GameObject go)
	{
		LoadingUI.LoadLevel("Start");
	}

	static public void LoadLevel(bool isGoldLevel)
	{
		loadingLevel = true;
		loadTime = Time.time;
		if(isGoldLevel){
			waitTime = 0.8f;
		}else{
			waitTime = 0;
		}
	}
}
