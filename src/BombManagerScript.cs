/*
 * Private per-bomb-type handlers; three only print a message and two have empty bodies.
 */
using UnityEngine;

public class BombManagerScript : MonoBehaviour {

	private void normalBomb() {
		print("BOOOOOOOOOOOOM!");
	}
	
	private void cluster() {
	}
	
	private void buster() {
	}
	
	private void aBomb() {
		print("ATOMIC BOMB!!");
	}
	
	private void missile() {
		print("MISSILE");
	}
}
