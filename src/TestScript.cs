/*
 * Logs GameManger.BubbleRadiusDistance between positions (1,0) and (1,1), and CeilToInt(1).
 */
using UnityEngine;

public class TestScript : MonoBehaviour {
	public UITexture uiTexture;
	// Use this for initialization
	void Start () {
		Debug.Log(GameManger.BubbleRadiusDistance(new ItemListPosition(1 , 0) , new ItemListPosition(1 , 1)));
		Debug.Log(Mathf.CeilToInt(1));
	}
}
