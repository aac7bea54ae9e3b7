/*
 * Grants a one-time starter bundle on first launch, then loads the Start scene after half a
 * second.
 */
using UnityEngine;

public class StartLoadingScene : MonoBehaviour {
	float time;//记录时间
	bool loaded;//是否已加载场景

	void Start () {
		// -1 is Unity's SleepTimeout.NeverSleep, so the screen stays on.
		Screen.sleepTimeout = -1;
		// An empty OpenedGame key means first launch; setting it stops the 10 gold, 5 flame and 5
		// rise from being granted again.
		if ( string.IsNullOrEmpty(PlayerPrefs.GetString("OpenedGame")) ) {
			PlayerPrefs.SetString("OpenedGame" , "Saved" );
			PlayerDate.playerGold 		= PlayerDate.playerGold 		+ 10 ;
			PlayerDate.playerFlameNumber= PlayerDate.playerFlameNumber 	+ 5;
			PlayerDate.playerRiseNumber	= PlayerDate.playerRiseNumber 	+ 5;
			PlayerDate.Save();
		}
		time = Time.time;
	}
	

	void Update () {
		if(Time.time - time > 0.5f && !loaded ){
			loaded = true ;
			Application.LoadLevel ("Start");
		}
	}
}
