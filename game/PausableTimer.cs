/*
 * Accumulates time that the caller advances with Step, scaled by TimeScale. A scale of 0 pauses it
 * and values between 0 and 1 slow it; for example, Step(0.5) at scale 0.5 adds 0.25.
 */
using UnityEngine;

public class PausableTimer
{
    private float _time;
    private float _timeScale = 1.0f;

    public PausableTimer()
    {
        this._time = 0.0f;
        this._timeScale = 1.0f;
    }

    public float TimeScale
    {
        get
        {
            return this._timeScale;
        }

        set
        {
            // Out-of-range values are clamped, so 2 becomes 1 and -1 becomes 0.
            this._timeScale = Mathf.Clamp01(value);
        }
    }

    public float Time
    {
        get
        {
            return this._time;
        }
    }

    public void Reset()
    {
        this._time = 0.0f;
        this._timeScale = 1.0f;
    }

    public void Step(float deltaTime)
    {
        this._time += deltaTime * this._timeScale;
    }
}
