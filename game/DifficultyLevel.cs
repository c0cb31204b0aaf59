/*
 * Difficulty levels Easy, Medium and Hard, valued 1 to 3 in that order.
 */
using UnityEngine;

public enum DifficultyLevel {
    Easy = 1,
    Medium,
    Hard
}
