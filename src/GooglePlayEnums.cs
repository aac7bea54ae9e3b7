/*
 * Declares enumerations for banner sizes, achievement states and types, leaderboard spans and
 * collections, connection state and gender. Every member has an explicit integer, so source order
 * does not change its number.
 */
using UnityEngine;

public enum GADBannerSize{
	BANNER = 1,
	SMART_BANNER = 2,
	FULL_BANNER = 3,
	LEADERBOARD = 4,
	MEDIUM_RECTANGLE = 5
}

public enum GPAchievementState{
	STATE_UNLOCKED = 0,
	STATE_REVEALED = 1,
	STATE_HIDDEN = 2
}

public enum GPAchievementType{
	TYPE_STANDARD = 0,
	TYPE_INCREMENTAL = 1
}

public enum GPBoardTimeSpan{
	ALL_TIME = 2,
	WEEK = 1,
	TODAY = 0
}

public enum GPCollectionType{
	GLOBAL = 1,
	FRIENDS = 0
}

public enum GPConnectionState{
	STATE_UNCONFIGURED = 0,
	STATE_DISCONNECTED = 1,
	STATE_CONNECTING = 2,
	STATE_CONNECTED = 3
}

public enum GoogleGenger{
	Unknown = 2,
	Male = 1,
	Female = 0
}
