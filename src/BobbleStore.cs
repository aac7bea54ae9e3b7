/*
 * Holds a serialized list of BobbleProduct entries, each with a type, texture, price and getNumber
 * amount; GetProduct returns null for any index at or past the count.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class BobbleProduct
{
	public ProductType productType;
	public Texture2D productTexture;
	public int productPrice;
	public int getNumber;
}

public class BobbleStore : MonoBehaviour {//商店产品列表管理
	[HideInInspector][SerializeField]
	private List<BobbleProduct> products = new List<BobbleProduct>();

	public int productCount{
		get{return products.Count;}
	}

	public void Add(BobbleProduct product)
	{
		products.Add (product);
	}

	public void Remove(BobbleProduct product)
	{
		products.Remove (product);
	}

	public BobbleProduct GetProduct(int i)
	{
		if (i < products.Count) {
						return products[i];
				} else {
						return null;
				}
	}
}
