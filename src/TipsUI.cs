/*
 * Static toast: Awake stores the instance and hides it, so Show needs that Awake to have run. Show
 * displays text in a colour for a set time, white and 1 second by default.
 */
using UnityEngine;

public class TipsUI : MonoBehaviour {
	public static TipsUI inter;
	public UILabel tipsLabe;
	public UIPanel panel;
	private float time;
	private float showTime;

	void Awake(){
		inter = this;
		gameObject.SetActive(false);
	}
	
	void Update(){
		// After showTime, alpha drops by deltaTime each frame, so the fade from 1 takes about a
		// second; a showTime of 0 never fades.
		if(showTime != 0 && Time.time - time > showTime){
			panel.alpha -= Time.deltaTime;
			if(panel.alpha <= 0){
				gameObject.SetActive(false);
				panel.alpha = 1;
			}
		}
	}
	
	
	public static void Show(string tips){
		Show (tips , Color.white);
	}
	public static void Show(string tips , float showT){
		Show (tips , Color.white , showT);
	}
	public static void Show(string tips , Color color){
		Show (tips , color , 1);
	}
	public static void Show(string tips , Color color , float showT){
		inter.gameObject.SetActive(true);
		inter.tipsLabe.text = tips;
		inter.tipsLabe.color = color;
		inter.showTime = showT;
		inter.time = Time.time;
		inter.panel.alpha = 1;
	}
}
