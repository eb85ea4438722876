/*
 * Drives the purchase popup for plane skins. The shop calls one of the per-skin methods to fill in
 * the popup's price, description, picture and title and to remember which skin is shown. BuyButton
 * then charges the fixed price, marks that skin purchased, saves preferences, refreshes the shop's
 * markers and plays a sound, or shows an alert when coins are short. In either case it updates the
 * coin label and dismisses the panel.
 */
using UnityEngine;
using DallaVo;

public class GliderPopupScript : MonoBehaviour
{
	
	public UIPanelManager panelManger;
	public GameObject gliderShopScript;
	
	public UIBistateInteractivePanel popupPanel;
	public SpriteText productCostLabel;
	public SpriteText descriptionLabel;
	public SpriteText coinsLabel;
	public PackedSprite productPic;
	public PackedSprite productTitle;
	public AudioSource purchaseSound;
	/// <summary>
	/// Key of the skin last shown; BuyButton looks up the purchased item with it, so a per-skin
	/// method must run before any purchase.
	/// </summary>
	private string prefString;
	/// <summary>
	/// Every skin uses this one price of 1000 coins.
	/// </summary>
	private int productCost = 1000;
	
	private void Start()
	{
		// Shows the balance once at start; BuyButton refreshes it after each attempt.
		coinsLabel.Text = ""+CurrencyManager.GetCurrency();
	}
	
	public void Australia()
	{
		productCostLabel.Text = ""+productCost;
		descriptionLabel.Text = "Calling all Aussies. Make it a gooday, sport!";
		productPic.PlayAnim("australia");
		productTitle.PlayAnim("australia");
		prefString = "australia";
	}
	
	public void America()
	{
		productCostLabel.Text = ""+productCost;
		descriptionLabel.Text = "Fly the stars and stripes. It's the American dream!";
		productPic.PlayAnim("usa");
		productTitle.PlayAnim("usa");
		prefString = "usa";
	}
	
	public void Camo()
	{
		productCostLabel.Text = ""+productCost;
		descriptionLabel.Text = "Fly past with no one spotting you in camouflage";
		productPic.PlayAnim("camo");
		productTitle.PlayAnim("camo");
		prefString = "camo";
	}
	
	public void Canada()
	{
		productCostLabel.Text = ""+productCost;
		descriptionLabel.Text = "Fly the flag for Canada. You know it makes sense.";
		productPic.PlayAnim("canada");
		productTitle.PlayAnim("canada");
		prefString = "canada";
	}
	
	public void Flame()
	{
		productCostLabel.Text = ""+productCost;
		descriptionLabel.Text = "This plane is red hot and flaming good. Fire off!";
		productPic.PlayAnim("flame");
		productTitle.PlayAnim("flame");
		prefString = "flame";
	}
	
	public void France()
	{
		productCostLabel.Text = ""+productCost;
		descriptionLabel.Text = "Allez les bleus avec votre avion personnel!";
		productPic.PlayAnim("france");
		productTitle.PlayAnim("france");
		prefString = "france";
	}
	
	public void UK()
	{
		productCostLabel.Text = ""+productCost;
		descriptionLabel.Text = "Fly the flag for Great Britain. For Queen and country!";
		productPic.PlayAnim("uk");
		productTitle.PlayAnim("uk");
		prefString = "uk";
	}
	
	public void Germany()
	{
		productCostLabel.Text = ""+productCost;
		descriptionLabel.Text = "Gehe Deutschland mit Ihrem eigenen Flugzeug!";
		productPic.PlayAnim("germany");
		productTitle.PlayAnim("germany");
		prefString = "germany";
	}
	
	public void Heart()
	{
		productCostLabel.Text = ""+productCost;
		descriptionLabel.Text = "For those who like their planes a bit more girly.";
		productPic.PlayAnim("heart");
		productTitle.PlayAnim("heart");
		prefString = "heart";
	}
	
	public void Italy()
	{
		productCostLabel.Text = ""+productCost;
		descriptionLabel.Text = "Vai in Italia con il tuo aereo personale!";
		productPic.PlayAnim("italy");
		productTitle.PlayAnim("italy");
		prefString = "italy";
	}
	
	public void Japan()
	{
		productCostLabel.Text = ""+productCost;
		descriptionLabel.Text = "Fly the flag high for Japan!";
		productPic.PlayAnim("japan");
		productTitle.PlayAnim("japan");
		prefString = "japan";
	}
	
	public void BuyButton()
	{
		// Currency is removed only after CanSpendCurrency accepts the cost.
		if(CurrencyManager.CanSpendCurrency(productCost))
		{
			CurrencyManager.RemoveCurrency(productCost);
			PurchasedItem purchasedItem = ShopController.Instance.purchasedItem(prefString);
			purchasedItem.purchased = true;
			// Writes the preferences to disk right after the purchase.
			PlayerPrefs.Save();
			
			// Lets the shop redraw its markers so the bought skin no longer shows the dollar
			// animation.
			gliderShopScript.GetComponent<GliderShopScript>().DisableAll();
			
			purchaseSound.Play();
		}
		else
		{
			// Shows an alert dialog with an Ok button when the balance is too low.
			EtceteraAndroid.showAlert("Not enough", "Earn more coins!", "Ok");
		}
		coinsLabel.Text = ""+CurrencyManager.GetCurrency();
		panelManger.Dismiss();
	}
}
