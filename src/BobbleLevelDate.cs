using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// One level: its cells in rows of GameSetting.bubbleHorQuantity, row 0 at the top, and the player's
/// progress on it, saved under the SaveList keys joined with levelKey.
/// </summary>
[System.Serializable]
public class BobbleLevelDate {
	public string levelKey;
	public LevelType levelType;
	public int needGoldNO;//金币关卡需要的金币
	public List<ItemDate> itemDates = new List<ItemDate>();

	public int horizontalItemCount;
	public int itemVerticalCount;
	public int maxItemNumber;//关卡中物品总数

	public bool isPass;//关卡已开启
	public int lastScore;
	public int highestScore;
	public int starNumber;

	public ItemDate GetItemDate(int row, int column){
		return itemDates[row * horizontalItemCount + column];
	}

	/// <summary>
	/// 根据格子更新关卡数据
	/// </summary>
	public void UpdateLevel(){
		horizontalItemCount = GameSetting.bubbleHorQuantity;
		itemVerticalCount = itemDates.Count / horizontalItemCount;
		maxItemNumber = 0;
		for(int i = 0; i < itemDates.Count; i++){
			if(!itemDates[i].isNull){
				maxItemNumber++;
			}
		}
	}

	/// <summary>
	/// Keeps the data's values where nothing is saved.
	/// </summary>
	public void LoadDate(){
		isPass = PlayerPrefs.GetInt(SaveList.levelPass + levelKey, isPass ? 1 : 0) == 1;
		lastScore = PlayerPrefs.GetInt(SaveList.lastScore + levelKey, lastScore);
		highestScore = PlayerPrefs.GetInt(SaveList.bestScore + levelKey, highestScore);
		starNumber = PlayerPrefs.GetInt(SaveList.starNO + levelKey, starNumber);
	}

	public void SaveDate(){
		PlayerPrefs.SetInt(SaveList.levelPass + levelKey, isPass ? 1 : 0);
		PlayerPrefs.SetInt(SaveList.lastScore + levelKey, lastScore);
		PlayerPrefs.SetInt(SaveList.bestScore + levelKey, highestScore);
		PlayerPrefs.SetInt(SaveList.starNO + levelKey, starNumber);
	}
}
