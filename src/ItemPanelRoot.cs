/*
 * Exposes the UIPanel on this object through a static handle set in Awake.
 */
using UnityEngine;

public class ItemPanelRoot : MonoBehaviour {
	private static ItemPanelRoot _inter;
	public static ItemPanelRoot inter{get{return _inter;}}
	public UIPanel panel;
	
	void Awake(){
		_inter=this;
		panel=GetComponent<UIPanel>();
	}
}
