/*
 * Scenario identifiers valued consecutively from 1; every one after Scenario001 comes as an a and
 * b pair.
 */
using UnityEngine;

public enum ScenarioCode {
    Scenario001 = 1,
    Scenario002a,
    Scenario002b,
    Scenario003a,
    Scenario003b,
    Scenario004a,
    Scenario004b,
    Scenario005a,
    Scenario005b,
    Scenario006a,
    Scenario006b,
	Scenario007a,
	Scenario007b,
	Scenario008a,
	Scenario008b,
	Scenario009a,
	Scenario009b,
	Scenario10a,
	Scenario10b,
	Scenario11a,
	Scenario11b,
	/// <summary>
	/// Values keep counting with no gaps, so Scenario15a is 22 and Scenario23b is 33, even though
	/// some numbers in the names are skipped.
	/// </summary>
	Scenario15a,
	Scenario15b,
	Scenario16a,
	Scenario16b,
	Scenario17a,
	Scenario17b,
	Scenario21a,
	Scenario21b,
	Scenario22a,
	Scenario22b,
	Scenario23a,
	Scenario23b
}
