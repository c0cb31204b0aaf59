/*
 * Interface for receivers of input given as a Vector2 plus a normalized distance.
 */
using UnityEngine;

public interface InteractionControllerDelegate {
    void HandleInput(Vector2 InputXY, float NormalizedDistance);
}
