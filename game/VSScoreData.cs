/*
 * Holds a single public integer score field, doubleOrNothingModeScore.
 */
using UnityEngine;

public class VSScoreData  {

	public int doubleOrNothingModeScore;
}
