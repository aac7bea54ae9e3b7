/*
 * A store row: Show fills the labels from a BobbleProduct and subscribes the buy button; buying
 * checks PlayerDate gold, adds getNumber to the flame or rise count, spends the price and saves.
 */
using UnityEngine;

public class ProductUI : MonoBehaviour {
	public UITexture productTexture;
	public UILabel priceName;
	public UILabel price;
	public UILabel amountName;
	public UILabel amount;
	public UIEventListener buyButton;
	public UILabel buyButtonLabel;

	BobbleProduct storeProduct;

	public void Show(BobbleProduct product){
		storeProduct = product;
		productTexture.mainTexture = storeProduct.productTexture;
		priceName.text = GameLanguage.GetText(Languages.Price);
		price.text = storeProduct.productPrice.ToString();
		amountName.text = GameLanguage.GetText(Languages.Amount);
		amount.text = "x" + storeProduct.getNumber.ToString();
		buyButtonLabel.text = GameLanguage.GetText(Languages.Purchase);
		buyButton.onClick += buyButton_OnClick;
	}

	// Update is called once per frame
	void Update () {
	}

	private void buyButton_OnClick(GameObject go)
	{
		// Equal gold is enough: 100 gold against a price of 100 buys the product and leaves 0.
		// Counts are added before the gold is spent, and one Save writes both.
		if(PlayerDate.playerGold - storeProduct.productPrice >= 0){
			switch (storeProduct.productType){
			case ProductType.flame:
				PlayerDate.playerFlameNumber += storeProduct.getNumber;
				break;
			case ProductType.rise:
				PlayerDate.playerRiseNumber += storeProduct.getNumber;
				break;
			}
			PlayerDate.playerGold -= storeProduct.productPrice;
			PlayerDate.Save();
			TipsUI.Show(GameLanguage.GetText(Languages.store_BuySuccess),Color.green,1f);
		}else{
			TipsUI.Show(GameLanguage.GetText(Languages.store_GoldLack),Color.yellow,1f);
		}
	}
}
