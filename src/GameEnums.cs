/*
 * Declares the enumerations that classify bubbles, items, obstacles, props, treasures, store
 * products, item positions, game modes and level types. Those marked Serializable can be set on
 * components in the Unity inspector, and ProductType reuses two PropsType names as a separate
 * type.
 */
using UnityEngine;

[System.Serializable]
public enum BubbleColor{
	navy,red,yellow,purple,green,skyBlue,orange
}

[System.Serializable]
public enum BubbleType{
	defulBubble,dyeingBubble,expandBubble,two_colorBubble
}

public enum GameMode{
	DefulMode,UnlimitedMode
}

public enum GetItemPosType{
	TopLeft,TopRight,Left,Right,BottomLeft,BottomRight
}

[System.Serializable]
public enum ItemType{
	bubble,treasure,obstacle,props
}

public enum LevelType{
	DefulLevel,goldLevel
}

[System.Serializable]
public enum ObstacleType{
	wood,brick,tieqiang,shark,acceleratedDecline,poison,airBubble
}

[System.Serializable]
public enum PropsType{
	flame,bomb,colorBubble,rise,steelBall
}

[System.Serializable]
public enum TreasureType{
	gold,chest,star,crown
}

public enum ProductType{
	flame,rise
}
