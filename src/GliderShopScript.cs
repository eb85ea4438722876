/*
 * Manages the plane-skin selection screen. Start fetches the purchase record for each of the
 * eleven paid skins and draws the markers. Each skin handler stores that skin's index in the
 * planeSelected preference when it is owned; otherwise it opens the Glider Panel and fills the
 * popup for that skin. DisableAll redraws the markers: unowned skins show a dollar animation,
 * owned ones are hidden, and the marker for the stored selection is shown again with a tick. The
 * popup calls DisableAll again after a purchase.
 */
using UnityEngine;
using DallaVo;

public class GliderShopScript : MonoBehaviour {
	
	public UIPanelManager panelManager;
	public GameObject popUpScript;
	public PackedSprite australiaRB;
	public PackedSprite usaRB;
	public PackedSprite defaultRB;
	public PackedSprite ukRB;
	public PackedSprite germanRB;
	public PackedSprite franceRB;
	public PackedSprite italyRB;
	public PackedSprite canadaRB;
	public PackedSprite japanRB;
	public PackedSprite camoRB;
	public PackedSprite heartRB;
	public PackedSprite flameRB;
	
	/// <summary>
	/// Cached once in Start; the click handlers and DisableAll read purchased from these
	/// references.
	/// </summary>
	private PurchasedItem australiaPlane;
	private PurchasedItem usaPlane;
	private PurchasedItem ukPlane;
	private PurchasedItem germanPlane;
	private PurchasedItem francePlane;
	private PurchasedItem italyPlane;
	private PurchasedItem canadaPlane;
	private PurchasedItem japanPlane;
	private PurchasedItem camoPlane;
	private PurchasedItem heartPlane;
	private PurchasedItem flamePlane;
	
	private void Start()
	{
		australiaPlane = ShopController.Instance.purchasedItem("australia");
		usaPlane = ShopController.Instance.purchasedItem("usa");
		ukPlane = ShopController.Instance.purchasedItem("uk");
		germanPlane = ShopController.Instance.purchasedItem("germany");
		francePlane = ShopController.Instance.purchasedItem("france");
		italyPlane = ShopController.Instance.purchasedItem("italy");
		canadaPlane = ShopController.Instance.purchasedItem("canada");
		japanPlane = ShopController.Instance.purchasedItem("japan");
		camoPlane = ShopController.Instance.purchasedItem("camo");
		heartPlane = ShopController.Instance.purchasedItem("heart");
		flamePlane = ShopController.Instance.purchasedItem("flame");
		
		// Needs the records above, so it runs after they are fetched.
		DisableAll();
	}
	
	/// <summary>
	/// Selects the default plane with no purchase check. planeSelected values are 0 default, 1 uk,
	/// 2 usa, 3 australia, 4 germany, 5 france, 6 italy, 7 canada, 8 japan, 9 camo, 10 heart, 11
	/// flame, and the switch in DisableAll must use the same mapping.
	/// </summary>
	private void Default()
	{
		PlayerPrefs.SetInt("planeSelected",0);
		DisableAll();
	}
	
	private void Australia()
	{
		// An owned skin is selected at once; otherwise the popup is opened and given this skin's
		// text and price before any purchase.
		if(australiaPlane.purchased)
		{
			PlayerPrefs.SetInt("planeSelected",3);
			DisableAll();
		}
		else
		{
			// Opens the panel by its name, Glider Panel.
			panelManager.BringIn("Glider Panel");
			popUpScript.GetComponent<GliderPopupScript>().Australia();
		}
	}
	private void America()
	{
		if(usaPlane.purchased)
		{
			PlayerPrefs.SetInt("planeSelected",2);
			DisableAll();
		}
		else
		{
			panelManager.BringIn("Glider Panel");
			popUpScript.GetComponent<GliderPopupScript>().America();
		}
	}
	private void Camo()
	{
		if(camoPlane.purchased)
		{
			PlayerPrefs.SetInt("planeSelected",9);
			DisableAll();
		}
		else
		{
			panelManager.BringIn("Glider Panel");
			popUpScript.GetComponent<GliderPopupScript>().Camo();
		}
	}
	private void Canada()
	{
		if(canadaPlane.purchased)
		{
			PlayerPrefs.SetInt("planeSelected",7);
			DisableAll();
		}
		else
		{
			panelManager.BringIn("Glider Panel");
			popUpScript.GetComponent<GliderPopupScript>().Canada();
		}
	}
	private void Flame()
	{
		if(flamePlane.purchased)
		{
			PlayerPrefs.SetInt("planeSelected",11);
			DisableAll();
		}
		else
		{
			panelManager.BringIn("Glider Panel");
			popUpScript.GetComponent<GliderPopupScript>().Flame();
		}
	}
	private void France()
	{
		if(francePlane.purchased)
		{
			PlayerPrefs.SetInt("planeSelected",5);
			DisableAll();
		}
		else
		{
			panelManager.BringIn("Glider Panel");
			popUpScript.GetComponent<GliderPopupScript>().France();
		}
	}
	private void UK()
	{
		if(ukPlane.purchased)
		{
			PlayerPrefs.SetInt("planeSelected",1);
			DisableAll();
		}
		else
		{
			panelManager.BringIn("Glider Panel");
			popUpScript.GetComponent<GliderPopupScript>().UK();
		}
	}
	private void Germany()
	{
		if(germanPlane.purchased)
		{
			PlayerPrefs.SetInt("planeSelected",4);
			DisableAll();
		}
		else
		{
			panelManager.BringIn("Glider Panel");
			popUpScript.GetComponent<GliderPopupScript>().Germany();
		}
	}
	private void Heart()
	{
		if(heartPlane.purchased)
		{
			PlayerPrefs.SetInt("planeSelected",10);
			DisableAll();
		}
		else
		{
			panelManager.BringIn("Glider Panel");
			popUpScript.GetComponent<GliderPopupScript>().Heart();
		}
	}
	private void Italy()
	{
		if(italyPlane.purchased)
		{
			PlayerPrefs.SetInt("planeSelected",6);
			DisableAll();
		}
		else
		{
			panelManager.BringIn("Glider Panel");
			popUpScript.GetComponent<GliderPopupScript>().Italy();
		}
	}
	private void Japan()
	{
		if(japanPlane.purchased)
		{
			PlayerPrefs.SetInt("planeSelected",8);
			DisableAll();
		}
		else
		{
			panelManager.BringIn("Glider Panel");
			popUpScript.GetComponent<GliderPopupScript>().Japan();
		}
	}

	/// <summary>
	/// Hides the default marker first; only the selected marker is shown again at the end.
	/// </summary>
	public void DisableAll()
	{
		defaultRB.gameObject.active = false;
		// An owned skin's marker is deactivated, so it stays hidden unless it is the selected one.
		if(australiaPlane.purchased == false){
			australiaRB.PlayAnim("dollar");
		}else{
			australiaRB.gameObject.active = false;
		}
		if(usaPlane.purchased == false){
			usaRB.PlayAnim("dollar");
		}else{
			usaRB.gameObject.active = false;
		}
		if(ukPlane.purchased == false){
			ukRB.PlayAnim("dollar");
		}else{
			ukRB.gameObject.active = false;
		}
		if(germanPlane.purchased == false){
			germanRB.PlayAnim("dollar");
		}else{
			germanRB.gameObject.active = false;
		}
		if(francePlane.purchased == false){
			franceRB.PlayAnim("dollar");
		}else{
			franceRB.gameObject.active = false;
		}
		if(italyPlane.purchased == false){
			italyRB.PlayAnim("dollar");
		}else{
			italyRB.gameObject.active = false;
		}
		if(canadaPlane.purchased == false){
			canadaRB.PlayAnim("dollar");
		}else{
			canadaRB.gameObject.active = false;
		}
		if(japanPlane.purchased == false){
			japanRB.PlayAnim("dollar");
		}else{
			japanRB.gameObject.active = false;
		}
		if(camoPlane.purchased == false){
			camoRB.PlayAnim("dollar");
		}else{
			camoRB.gameObject.active = false;
		}
		if(heartPlane.purchased == false){
			heartRB.PlayAnim("dollar");
		}else{
			heartRB.gameObject.active = false;
		}
		if(flamePlane.purchased == false){
			flameRB.PlayAnim("dollar");
		}else{
			flameRB.gameObject.active = false;
		}
		// PlayerPrefs.GetInt returns 0 for a missing key, so a new player starts with the default
		// plane ticked.
		int chosenPlane = PlayerPrefs.GetInt("planeSelected");
		print("Plane Selected " + chosenPlane);
		// Reactivates the marker for the stored index and switches it to the tick animation; a
		// value outside 0 to 11 matches no case and leaves no tick.
		switch(chosenPlane)
		{
			case 0: 
				defaultRB.gameObject.active = true;
				defaultRB.PlayAnim("tick");
				break;
			case 1: 
				ukRB.gameObject.active = true;
				ukRB.PlayAnim("tick");
				break;
			case 2:
				usaRB.gameObject.active = true;
				usaRB.PlayAnim("tick");
				break;
			case 3: 
				australiaRB.gameObject.active = true;
				australiaRB.PlayAnim("tick");
				break;
			case 4: 
				germanRB.gameObject.active = true;
				germanRB.PlayAnim("tick");
				break;
			case 5: 
				franceRB.gameObject.active = true;
				franceRB.PlayAnim("tick");
				break;
			case 6: 
				italyRB.gameObject.active = true;
				italyRB.PlayAnim("tick");
				break;
			case 7:
				canadaRB.gameObject.active = true;
				canadaRB.PlayAnim("tick");
				break;
			case 8:
				japanRB.gameObject.active = true; 
				japanRB.PlayAnim("tick");
				break;
			case 9:
				camoRB.gameObject.active = true;
				camoRB.PlayAnim("tick");
				break;
			case 10:
				heartRB.gameObject.active = true;
				heartRB.PlayAnim("tick");
				break;
			case 11:
				flameRB.gameObject.active = true;
				flameRB.PlayAnim("tick");
				break;
		}
	}
	
}
