/*
 * Lists the text keys. On a UILabel, Start replaces the text with GameLanguage's entry for the
 * chosen key, Score by default; without a UILabel it does nothing.
 */
using UnityEngine;
public enum Languages{
	startGame,unlimiteGame,gamePuash,gameOver,Level,SelectLevel,Best,BestScore,LastScore,Price,Amount,Purchase,Score,store_GameStore,store_GoldLack,store_BuySuccess,level_lock,game_NotPass,game_PropsLack,ohWell,great,perfect,newRecord


}
public class UILabelLanguages : MonoBehaviour {
	public Languages languagesText = Languages.Score;
	// Use this for initialization
	void Start () {
		if(GetComponent<UILabel>() != null){
			GetComponent<UILabel>().text = GameLanguage.GetText(languagesText);
		}
	}
}
