using UnityEngine;

/// <summary>
/// The player's gold, props and unlimited-mode record, saved under the SaveList keys.
/// </summary>
public class PlayerDate {
	public static int playerGold;
	public static int playerFlameNumber;
	public static int playerRiseNumber;
	public static int unlimitedModeBestScore;

	public static void Load(){
		playerGold = PlayerPrefs.GetInt(SaveList.playerGold);
		playerFlameNumber = PlayerPrefs.GetInt(SaveList.playerFlameNumber);
		playerRiseNumber = PlayerPrefs.GetInt(SaveList.playerRiseNumber);
		unlimitedModeBestScore = PlayerPrefs.GetInt(SaveList.unlimitedModeBestScore);
	}

	public static void Save(){
		PlayerPrefs.SetInt(SaveList.playerGold, playerGold);
		PlayerPrefs.SetInt(SaveList.playerFlameNumber, playerFlameNumber);
		PlayerPrefs.SetInt(SaveList.playerRiseNumber, playerRiseNumber);
	}

	public static void SaveUnlimitedScore(){
		PlayerPrefs.SetInt(SaveList.unlimitedModeBestScore, unlimitedModeBestScore);
	}
}
