/*
 * Adds frame time between StartCounting and StopCounting; StopCounting returns the total and
 * resets it to zero for the next count.
 */
using UnityEngine;

public class PromptTimer : MonoBehaviour
{
    private float _timerValue;

    private bool _timerEnabled;

	void Update ()
	{
	    if (_timerEnabled)
	    {
	        _timerValue += Time.deltaTime;
	    }
	}


    public void StartCounting()
	{
	    _timerEnabled = true;
	}

    public float StopCounting()
	{
	    _timerEnabled = false;
	    float savedTimerValue = _timerValue;

	    _timerValue = 0;

        return savedTimerValue;
	}
}
