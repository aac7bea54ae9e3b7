/*
 * Creates items and particles from Resources prefabs and destroys items. availableBubble holds the
 * data of plain bubbles while they are live: AddItem adds it and HideItem removes it.
 */
using UnityEngine;
using System.Collections.Generic;

public class ObjectPool {
	
	/// <summary>
	/// 可用的泡泡
	/// </summary>
	public static List<ItemDate> availableBubble=new List<ItemDate>();
	private static List<Item> items=new List<Item>();
	
	private static GameObject objectPool;
	
	public static void Init(){
		availableBubble.Clear ();
	}
	
	public static Item AddItem(ItemDate date){
		return AddItem (date,ItemRoot.inter.gameObject);
	}
	
	/// <summary>
	/// 添加Item
	/// </summary>
	public static Item AddItem(ItemDate date,GameObject parent){
		// Instantiates the Item prefab under parent, then sets itemDate before calling LoadDate,
		// which reads it.
		GameObject gameObject = NGUITools.AddChild (parent, Resources.Load ("Item", typeof(GameObject)) as GameObject);
		Item item=gameObject.GetComponent<Item>();
		item.itemDate=date;
		item.LoadDate();
		if (date.itemType == ItemType.bubble && date.bubbleType == BubbleType.defulBubble) {
			availableBubble.Add(date);
		}
		return item;
	}
	/// <summary>
	/// 隐藏物体
	/// </summary>
	public static void HideItem(Item item){
		// Removes the data by reference before destroying the object, so the list follows the live
		// plain bubbles.
		if (item.itemDate.itemType == ItemType.bubble && item.itemDate.bubbleType == BubbleType.defulBubble) {
			availableBubble.Remove(item.itemDate);
		}
		GameObject.Destroy(item.gameObject);
	}
	
	/// <summary>
	/// 添加粒子效果
	/// </summary>
	public static ParticleSystem AddParticle(string name,Vector3 pos){
		// Loads the prefab by name from Resources under Particle/; the instance is placed at pos
		// without a parent.
		GameObject gameObject =  Object.Instantiate(Resources.Load ("Particle/"+name, typeof(GameObject)),pos,Quaternion.identity) as GameObject; 
		gameObject.transform.position=pos;
		return gameObject.GetComponent<ParticleSystem>();
	}
}
