/*
 * Holds the two string labels for a blocker's cover choice.
 */
using UnityEngine;

public class BlockersCoverType
{
	public const string crossCourt = "Cross Court";
	public const string line = "Line";
}
