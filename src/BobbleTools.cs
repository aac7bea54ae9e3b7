/*
 * Static helpers over ItemDate and numbers: tests that sort items by type and subtype for how
 * shots, props and bombs treat them, parity tests, a position search, bubble data creation, score
 * formatting and aspect-fit sizing. None keeps state, and each test reads only the fields its item
 * type uses.
 */
using UnityEngine;
using System.Collections.Generic;

public class BobbleTools {

	public static bool IsOddNumber(int number){
		// -3 % 2 is -1, which is not 0, so negative odd numbers also count as odd.
		return number % 2 != 0;
	}

	public static bool IsSameOddEven(int number01, int number02){
		return IsOddNumber(number01) == IsOddNumber(number02);
	}

	public static bool IsCrown(ItemDate date){
		return date.itemType == ItemType.treasure && date.treasureType == TreasureType.crown;
	}

	public static bool IsAirBubble(ItemDate date){
		return date.itemType == ItemType.obstacle && date.obstacleType == ObstacleType.airBubble;
	}

	public static bool ListContainsListPos(List<ItemListPosition> posList, ItemListPosition pos){
		for(int i = 0; i < posList.Count; i++){
			// Null entries are skipped; Same decides equality.
			if(posList[i] != null && posList[i].Same(pos)){
				return true;
			}
		}
		return false;
	}

	public static ItemDate GetBubbleDate(BubbleType bubbleType, BubbleColor bubbleColor){
		ItemDate date = new ItemDate();
		date.itemType = ItemType.bubble;
		date.bubbleType = bubbleType;
		date.bubbleColor = bubbleColor;
		return date;
	}

	/// <summary>
	/// 分数加千位分隔符，例如 12,345
	/// </summary>
	public static string NormalizedDigital(int number){
		// 12345 prints as 12,345 and 0 as 0, with comma grouping whatever the culture.
		return number.ToString("#,0", System.Globalization.CultureInfo.InvariantCulture);
	}

	/// <summary>
	/// 按贴图比例适配物品大小
	/// </summary>
	public static Vector2 SetPicturesProportion(Vector2 itemSize, Vector2 texSize){
		// Fits inside itemSize keeping the texture's shape: a 128 by 64 texture in a 62 by 62 cell
		// scales by 62/128 to 62 by 31.
		float scale = Mathf.Min(itemSize.x / texSize.x, itemSize.y / texSize.y);
		return new Vector2(texSize.x * scale, texSize.y * scale);
	}

	/// <summary>
	/// 子弹穿过并收取的物品：皇冠以外的宝物，气泡
	/// </summary>
	public static bool IsNoBlockingItem(ItemDate date){
		return (date.itemType == ItemType.treasure && date.treasureType != TreasureType.crown) || IsAirBubble(date);
	}

	/// <summary>
	/// 穿过泡泡的发射道具：火箭，钢球
	/// </summary>
	public static bool IsNoBlockingProps(ItemDate date){
		return date.itemType == ItemType.props && (date.propsType == PropsType.flame || date.propsType == PropsType.steelBall);
	}

	/// <summary>
	/// 碰到上壁会消失的道具
	/// </summary>
	public static bool IsTopHideItem(ItemDate date){
		return date.itemType == ItemType.props && (date.propsType == PropsType.steelBall || date.propsType == PropsType.bomb || date.propsType == PropsType.flame);
	}

	/// <summary>
	/// 炸弹能炸掉的物品：铁墙以外的全部
	/// </summary>
	public static bool IsBombToDeathItem(ItemDate date){
		// True for every item except a tieqiang obstacle, bubbles and props included.
		return !(date.itemType == ItemType.obstacle && date.obstacleType == ObstacleType.tieqiang);
	}

	/// <summary>
	/// 挡住钢球的物品：砖块，铁墙
	/// </summary>
	public static bool IsSteelBallToDeathItem(ItemDate date){
		return date.itemType == ItemType.obstacle && (date.obstacleType == ObstacleType.brick || date.obstacleType == ObstacleType.tieqiang);
	}

	/// <summary>
	/// 彩色泡泡可以消除的物品：泡泡
	/// </summary>
	public static bool IsColorToEliminateItem(ItemDate date){
		return date.itemType == ItemType.bubble;
	}
}
