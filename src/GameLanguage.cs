/*
 * Turns each Languages value into the English text shown on labels, through one switch and with no
 * state.
 */
using UnityEngine;

public class GameLanguage {

	public static string GetText(Languages languages){
		switch(languages){
		case Languages.startGame:
			return "Start";
		case Languages.unlimiteGame:
			return "Unlimited";
		case Languages.gamePuash:
			return "Pause";
		case Languages.gameOver:
			return "Game Over";
		case Languages.Level:
			return "Level";
		case Languages.SelectLevel:
			return "Select Level";
		case Languages.Best:
			// Unlike BestScore, this text ends with a space.
			return "Best ";
		case Languages.BestScore:
			return "Best Score";
		case Languages.LastScore:
			return "Last Score";
		case Languages.Price:
			return "Price";
		case Languages.Amount:
			return "Amount";
		case Languages.Purchase:
			return "Buy";
		case Languages.Score:
			return "Score";
		case Languages.store_GameStore:
			return "Store";
		case Languages.store_GoldLack:
			return "Not enough gold";
		case Languages.store_BuySuccess:
			return "Bought";
		case Languages.level_lock:
			return "Locked";
		case Languages.game_NotPass:
			return "Not passed";
		case Languages.game_PropsLack:
			return "Not enough props";
		case Languages.ohWell:
			return "Oh well";
		case Languages.great:
			return "Great";
		case Languages.perfect:
			return "Perfect";
		case Languages.newRecord:
			return "New record";
		}
		// A value without a case shows its enum member name, so any value outside the switch
		// prints as its identifier.
		return languages.ToString();
	}
}
