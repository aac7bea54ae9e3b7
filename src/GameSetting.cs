using UnityEngine;

public class GameSetting {
	
	public static int startLoadItemRow=16;
	public static int bubbleHorQuantity=10;
	public static float bubbleSize=62;
	/// <summary>
	/// 半径
	/// </summary>
	public static float bubbleRadius{get{return bubbleSize*0.5f;}}
	/// <summary>
	/// 球球横向间距
	/// </summary>
	public static float bubbleHorSpace=66;
	/// <summary>
	/// 球球纵向间距
	/// </summary>
	public static float bubbleVorSpace=55;
	/// <summary>
	/// 球球横向起始位置修正
	/// </summary>
	public static float bubbleHorOffsetSpace{get{return bubbleHorSpace*0.5f;}}
	/// <summary>
	/// 球球横向结束位置修正
	/// </summary>
	public static int bubbleHorLastNO{get{return bubbleHorQuantity-1;}}
	/// <summary>
	/// 获取球球偶数层的横向位置，偶数层需要偏移正好的位置
	/// </summary>
	/// <returns>The bubble odd hor position.</returns>
	/// <param name="hor">Hor.</param>
	public static float GetBubbleOddHorPos(int hor){
		// Odd rows are shifted by half the horizontal spacing, so hor 0 sits at 33 and hor 9 at
		// 9*66+33=627.
		return hor*bubbleHorSpace+bubbleHorOffsetSpace;
	}
	/// <summary>
	/// //获取球球初始化的横向位置
	/// </summary>
	/// <returns>The bubble odd hor list position.</returns>
	/// <param name="pos">Position.</param>
	public static int GetBubbleOddHorListPos(Vector3 pos){
		// Inverse of GetBubbleOddHorPos: x=627 gives (627-33)/66=9; rounding snaps positions that
		// are slightly off to the nearest column.
		return Mathf.RoundToInt((pos.x-bubbleHorOffsetSpace)/bubbleHorSpace);
	}
	/// <summary>
	/// 进入结束状态的位置
	/// </summary>
	/// <value>The length of the bubble end.</value>
	public static float bubbleEndPos{get{return -640*ItemCamera.camera.orthographicSize+210+ADManger.ADHight;}}
	/// <summary>
	/// 过多泡泡隐藏高度
	/// </summary>
	public static float overspillHideHeight{get{return 0.8f*ItemCamera.camera.orthographicSize;}}
	/// <summary>
	/// 默认小球分值
	/// </summary>
	public static int defulItemScore=100;
	/// <summary>
	/// 金币分值
	/// </summary>
	public static int goldItemScore=100;
	/// <summary>
	/// 宝箱分值
	/// </summary>
	public static int chestItemScore=20000;
	/// <summary>
	/// 星宝箱分值
	/// </summary>
	public static int starItemScore=50000;
	/// <summary>
	/// 上升道具离开上壁的距离
	/// </summary>
	public static int risePropsDis=350;
	/// <summary>
	/// 游戏模式
	/// </summary>
	public static GameMode gameMode;
}
