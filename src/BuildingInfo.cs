/*
 * Plain data holder pairing a building height with a type number.
 */
using UnityEngine;

public class BuildingInfo {
	
	public int height, type;
	
}
