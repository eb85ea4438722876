/*
 * Copies the current currency total into the sprite text every frame.
 */
using UnityEngine;

public class CurrencySpriteUpdateScript : MonoBehaviour
{
	public SpriteText currencySprite;
	
	public void Update()
	{
		currencySprite.Text = "" + DallaVo.CurrencyManager.GetCurrency();
	}
}
