/*
 * Runs the bomb shop popup. Cluster, Abomb, Buster or Missiles must be called first to fill the
 * labels and set productCost and prefString, which BuyButton then uses. Update redraws the
 * quantity and total cost labels every frame from these fields. BuyButton checks the coins and
 * caps each bomb type at 9 owned. It then takes the coins, writes the new count to the shop's
 * purchased item and logs a Flurry event.
 */
using UnityEngine;
using System.Collections.Generic;

public class PopupManagerScript : MonoBehaviour {
	
	int busterCost = 100;
	int clusterCost = 25;
	int abombCost = 500;
	int missilesCost = 50;
	
	/// <summary>
	/// Kept between 1 and 9 by the plus and minus buttons; it is not reset after a purchase or when
	/// another product is chosen.
	/// </summary>
	int quantity = 1;
	
	public UIPanelManager panelManager;
	public AudioClip selectF;	//sound of click on button
	public UIBistateInteractivePanel popupPanel;
	
	public SpriteText 	totalCostLabel,
						productCostLabel,
						descriptionLabel,
						quantityLabel,
						coinsLabel;
	
	public PackedSprite productPic, productTitle;
	
	public AudioSource purchaseSound;
	
	public GameObject bombShop;
	
	/// <summary>
	/// 0 until a product method runs, so the total cost shows 0 before then.
	/// </summary>
	int productCost;
	/// <summary>
	/// Key of the purchased item and prefix of the Flurry event name, for example cluster_BOUGHT.
	/// </summary>
	string prefString;
	
	// Update is called once per frame
	void Update () {
		quantityLabel.Text = ""+quantity;
		totalCostLabel.Text = ""+(quantity*productCost);
	}
	
	public void PlusButtonPress () {
		if(quantity < 9){
			quantity ++;
		} else {
			quantity = 9;	
		}
	}
	
	public void MinusButtonPress () {
		if(quantity > 1){
			quantity --;
		} else {
			quantity = 1;	
		}
	}
	
	public void Cluster (){
		coinsLabel.Text = ""+DallaVo.CurrencyManager.GetCurrency();
		productCostLabel.Text = ""+clusterCost;
		descriptionLabel.Text = "Take out three adjoining buildings with this devilish cluster bomb.";
		productPic.PlayAnim("cluster");
		productTitle.PlayAnim("cluster");
		productCost = clusterCost;
		prefString = "cluster";
	}
	
	public void Abomb (){
		coinsLabel.Text = ""+DallaVo.CurrencyManager.GetCurrency();
		productCostLabel.Text = ""+abombCost;
		descriptionLabel.Text = "Drop an atomic bomb and destroy every building. PS This completes a level.";
		productPic.PlayAnim("abomb");
		productTitle.PlayAnim("abomb");
		productCost = abombCost;
		prefString = "abomb";
		
	}
	
	public void Buster (){
		coinsLabel.Text = ""+DallaVo.CurrencyManager.GetCurrency();
		productCostLabel.Text = ""+busterCost;
		descriptionLabel.Text = "Use this to destroy an entire building with one stonking big bomb.";
		productPic.PlayAnim("buster");
		productTitle.PlayAnim("buster");
		productCost = busterCost;
		prefString = "buster";
	}
	
	public void Missiles(){
		coinsLabel.Text = ""+DallaVo.CurrencyManager.GetCurrency();
		productCostLabel.Text = ""+missilesCost;
		descriptionLabel.Text = "Fires a missile straight ahead to destroy a building you're about to hit.";
		productPic.PlayAnim("missiles");
		productTitle.PlayAnim("missiles");
		productCost = missilesCost;
		prefString = "missiles";
	}
	
	public void BuyButton () {
		
		// The cost is the unit price times the quantity: 3 cluster bombs cost 75 coins.
		if(DallaVo.CurrencyManager.CanSpendCurrency(productCost * quantity)){
			
			DallaVo.PurchasedItem purchase = DallaVo.ShopController.Instance.purchasedItem(prefString);
			int currentAmount = (int)purchase.quantity;
			int finalAmount = currentAmount + quantity;
			
			// The cap counts bombs already owned: owning 7 and buying 3 gives 10, so the alert
			// shows and no coins are taken.
			if(finalAmount > 9){

				EtceteraAndroid.showAlert("Too Many","Maximum of 9 bombs allowed of each type","Ok");
			}
			else{
				DallaVo.CurrencyManager.RemoveCurrency(productCost * quantity);
				purchase.quantity = finalAmount;
				PlayerPrefs.Save();
				
				Dictionary<string, string> flurryParams = new Dictionary<string, string>();
				flurryParams.Add(prefString + "_BOUGHT", quantity.ToString());
				FlurryAndroid.logEvent(prefString + "_BOUGHT", flurryParams);
				
				purchaseSound.Play();
			}
			
		}
		else {
			//Not enough coins
			EtceteraAndroid.showAlert("Not enough","Earn more coins!","Ok");
		}
		
		// Runs whatever the outcome, so the shop labels show the current coins and counts and the
		// popup closes even after an alert.
		bombShop.GetComponent<QuantityLabelsScript>().Refresh();
		panelManager.Dismiss();
		
		
	}
}
