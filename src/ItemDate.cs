using UnityEngine;

/// <summary>
/// One cell of a level, or one shot. The texture is the one of the current level container whose
/// field name the item gives.
/// </summary>
[System.Serializable]
public class ItemDate {
	public ItemType itemType;
	public BubbleType bubbleType;
	public BubbleColor bubbleColor;
	public BubbleColor bubbleColor02;//双色泡泡的第二个颜色
	public PropsType propsType;
	public TreasureType treasureType;
	public ObstacleType obstacleType;
	public bool isNull;//关卡中的空位

	/// <summary>
	/// 贴图名称，与BobbleTextureContainer的字段名相同
	/// </summary>
	public string textureName{
		get{
			switch(itemType){
			case ItemType.bubble:
				if(bubbleType == BubbleType.two_colorBubble){
					// The container names each pair with its colours in enum order.
					BubbleColor first = bubbleColor < bubbleColor02 ? bubbleColor : bubbleColor02;
					BubbleColor second = bubbleColor < bubbleColor02 ? bubbleColor02 : bubbleColor;
					return bubbleType + "_" + first + "_" + second;
				}
				return bubbleType + "_" + bubbleColor;
			case ItemType.treasure:
				return treasureType.ToString();
			case ItemType.obstacle:
				return obstacleType.ToString();
			default:
				return propsType.ToString();
			}
		}
	}

	public Texture2D itemTexture{
		get{
			return typeof(BobbleTextureContainer).GetField(textureName).GetValue(GameManger.curLevelContainer.textureContainer) as Texture2D;
		}
	}
}
