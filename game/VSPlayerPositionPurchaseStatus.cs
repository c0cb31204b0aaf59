/*
 * Pairs a player position string with a purchased flag.
 */
using UnityEngine;

public class VSPlayerPositionPurchaseStatus {

	public string playerPosition;
	public bool isPurchased;
}
