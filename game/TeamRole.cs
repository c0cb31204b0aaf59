/*
 * Team roles Offensive as 1 and Defensive as 2; the default value 0 matches neither.
 */
using UnityEngine;

public enum TeamRole {
	Offensive =1,
	Defensive
}
