/*
 * Twelve player roles valued 1 to 12, so the default value 0 matches none.
 */
using UnityEngine;

/*
 * 1. defense
 * 2. offense
 */

public enum PlayerRole {
  DefenseLeftFront = 1,
  DefenseMiddleFront,
  DefenseRightFront,
  DefenseLeftBack,
  DefenseMiddleBack,
  DefenseRightBack,
  /// <summary>
  /// Offense roles take the values 7 to 12, after the six defense roles.
  /// </summary>
  OffensePasser1,
  OffensePasser2,
  OffenseSetter,
  OffenseLeftFrontHitter,
  OffenseMiddleFrontHitter,
  OffenseRightFrontHitter,
}
