/*
 * On Start it clones the productUI template once per bobbleStore product under storeUISView, fills
 * each clone and lays out the grid. Every frame it refreshes the gold label and treats Escape as
 * Back.
 */
using UnityEngine;

public class StoreUI : MonoBehaviour {

	public UIEventListener backButton;
	public UILabel goldLabel;
	public BobbleStore bobbleStore;
	public ProductUI productUI;
	public GameObject storeUISView;

	void Start () {
		backButton.onClick  += new UIEventListener.VoidDelegate(backButton_OnClick);
		
		
		for(int i = 0; i < bobbleStore.productCount ; i ++){
			GameObject tempGObj = NGUITools.AddChild(storeUISView , productUI.gameObject);
			ProductUI tempUI = tempGObj.GetComponent<ProductUI>();
			tempUI.Show(bobbleStore.GetProduct(i));
		}
		// Repositioned after all clones exist so the grid lays them out together.
		storeUISView.GetComponent<UIGrid>().Reposition();
	}
	
	void Update(){
		goldLabel.text = "x" + PlayerDate.playerGold.ToString();
		if(Input.GetKeyDown(KeyCode.Escape)){
			backButton_OnClick(backButton.gameObject);
		}
	}


	void backButton_OnClick(GameObject go){
		LoadingUI.LoadLevel("Start");
	}
}
