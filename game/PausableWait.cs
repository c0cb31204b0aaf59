/*
 * A wait that advances only when Step is called, which PausableWaitManager does each FixedUpdate
 * while not paused. WaitForSeconds starts a coroutine on the source behaviour that yields every
 * frame until the stepped time exceeds the delay or Invalidate is called.
 */
using UnityEngine;
using System.Collections;

public class PausableWait {
    private MonoBehaviour _sourceBehavior;
    private float _elapsedTime;
    private float _delay;
    private bool _isInvalidated;

    public PausableWait(MonoBehaviour sourceBehavior)
    {
        this._sourceBehavior = sourceBehavior;
        this._elapsedTime = 0.0f;
        this._delay = 0.0f;
        this._isInvalidated = false;
    }

    public Coroutine WaitForSeconds(float delay)
    {
        // Only the delay is set here; elapsed time is not reset, so a reused object continues from
        // its old total.
        this._delay = delay;        
        return _sourceBehavior.StartCoroutine(WaitUntilTimeElapsed());
    }

    public void Step(float deltaTime)
    {
        this._elapsedTime += deltaTime;
    }

    public void Invalidate()
    {
        this._isInvalidated = true;
    }

    public bool IsExpired
    {
        get
        {
            // Strictly greater: with a delay of 1 and steps of 0.3, elapsed time is 0.9 after
            // three steps, so a fourth step is needed.
            return this._elapsedTime > this._delay;
        }
    }

    IEnumerator WaitUntilTimeElapsed()
    {
        while (this._elapsedTime <= this._delay && !this._isInvalidated)
        {
            yield return null;
        }        
    }
}
