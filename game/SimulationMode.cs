/*
 * Simulation modes valued 1 to 4, starting with Practice; 0 names none.
 */
using UnityEngine;

public enum SimulationMode {
    Practice =1,
    BestOutOf10,
    DoubleOrNothing,
    Challenge
}
