/*
 * Training modes with only Defense, valued 1; the default value 0 is unnamed.
 */
using UnityEngine;

public enum TrainingMode {
    Defense =1
}
