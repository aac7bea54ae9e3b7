/*
 * Each frame, with autoX or autoY set, sizes this UISprite to uiLabel's scaled size plus sizeX or
 * sizeY, never below minX or minY.
 */
using UnityEngine;

public class UI_SpriteHeight : MonoBehaviour {
	public bool autoX = false;
	public bool autoY = false;
	public int sizeX;
	public int sizeY;
	public int minX;
	public int minY;

	
	public UILabel uiLabel;
	private UISprite uiSprite;
	
	private int x;
	private int y;

	void Start () {
		uiSprite = GetComponent<UISprite>();
	}
	
	// Update is called once per frame
	void Update () {
		if(autoX){
			x = Mathf.RoundToInt(uiLabel.width * uiLabel.transform.localScale.x );
			// E.g. label width 100 at scale 1, sizeX 20, minX 150: 120 is under 150, so the width
			// becomes 150.
			if(sizeX + x >= minX){
				uiSprite.width = sizeX + x;
			}else{
				uiSprite.width = minX;
			}
		}
		if(autoY){
			y = Mathf.RoundToInt(uiLabel.height * uiLabel.transform.localScale.y);
			if(sizeY + y >= minY){
				uiSprite.height = sizeY + y;
			}else{
				uiSprite.height = minY;
			}
		}
	}
}
