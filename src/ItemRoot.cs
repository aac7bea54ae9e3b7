/*
 * Static handle to the default parent that ObjectPool.AddItem uses.
 */
using UnityEngine;

public class ItemRoot : MonoBehaviour {
	private static ItemRoot _inter;
	public static ItemRoot inter{get{return _inter;}}
	
	void Awake(){
		_inter=this;
	}
}
