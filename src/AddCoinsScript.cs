/*
 * Each call to Add gives the player 1000 currency.
 */
using UnityEngine;

public class AddCoinsScript : MonoBehaviour {
	
	public void Add() {
		DallaVo.CurrencyManager.AddCurrency(1000);
	}
	
}
