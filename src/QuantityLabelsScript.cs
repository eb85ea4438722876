/*
 * Shows the coin balance and how many of each bomb type the player owns. Start caches the four
 * purchased items from the shop controller, and Refresh reads their current quantities each time
 * it runs, so Refresh must not run before Start. The bomb shop popup's BuyButton calls Refresh
 * after every purchase attempt.
 */
using UnityEngine;

public class QuantityLabelsScript : MonoBehaviour {
	
	public SpriteText abombQLabel, clusterQLabel, busterQLabel, missilesQLabel, coinsLabel;
	
	DallaVo.PurchasedItem abomb;
	DallaVo.PurchasedItem cluster;
	DallaVo.PurchasedItem buster;
	DallaVo.PurchasedItem missiles;

	void Start () {
		abomb = DallaVo.ShopController.Instance.purchasedItem("abomb");
		cluster = DallaVo.ShopController.Instance.purchasedItem("cluster");
		buster = DallaVo.ShopController.Instance.purchasedItem("buster");
		missiles = DallaVo.ShopController.Instance.purchasedItem("missiles");
		
		Refresh();
	}
	
	public void Refresh(){
		coinsLabel.Text = ""+DallaVo.CurrencyManager.GetCurrency();		
		abombQLabel.Text = ""+(int)abomb.quantity;
		clusterQLabel.Text = ""+(int)cluster.quantity;
		busterQLabel.Text = ""+(int)buster.quantity;
		missilesQLabel.Text = ""+(int)missiles.quantity;
	}
}
