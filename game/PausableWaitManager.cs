/*
 * Keeps a static list of PausableWait objects and steps each by Time.fixedDeltaTime every
 * FixedUpdate unless paused, removing the ones that have expired. Init must run before
 * NewPausableWait, because it creates the list and records this behaviour as the runner of their
 * coroutines. Reset invalidates and drops every wait so their coroutines end, and it also clears
 * the pause.
 */
using UnityEngine;
using System.Collections.Generic;

public class PausableWaitManager : MonoBehaviour {
    private static List<PausableWait> s_pausableWaitList;
    private static MonoBehaviour s_sourceBehavior;
    private static bool s_isPaused;
    private List<PausableWait> _expiredWaitList;
    private static PausableWaitManager _sharedWaitManager;

    void Awake()
    {
        DontDestroyOnLoad(this);
        _sharedWaitManager = this;
    }

    void FixedUpdate()
    {
        if (!s_isPaused && s_pausableWaitList != null)
        {
            foreach (PausableWait wait in s_pausableWaitList)
            {
                if (wait.IsExpired)
                {
                    // Expired waits are collected and removed after the loop, because removing
                    // from a List during foreach throws.
                    this._expiredWaitList.Add(wait);
                }
                else
                {
                    // A wait is either stepped or marked expired in one tick, never both, so it is
                    // removed one FixedUpdate after it first expires.
                    wait.Step(Time.fixedDeltaTime);
                }
            }

            foreach (PausableWait wait in this._expiredWaitList)
            {
                s_pausableWaitList.Remove(wait);
            }

            this._expiredWaitList.Clear();
        }
    }

    public void Init()
    {
        s_pausableWaitList = new List<PausableWait>();        
        s_sourceBehavior = this;
        s_isPaused = false;
        this._expiredWaitList = new List<PausableWait>();
    }

    public static PausableWaitManager GetSharedPausableWaitManager()
    {
        return _sharedWaitManager;
    }

    public static void Pause()
    {
        // While paused no wait is stepped, so each wait coroutine keeps yielding until Resume.
        s_isPaused = true;
    }

    public static void Resume()
    {
        s_isPaused = false;
    }

    public static void Reset()
    {
        if (s_pausableWaitList != null)
        {            
            foreach (PausableWait wait in s_pausableWaitList)
            {
                wait.Invalidate();
            }

            s_pausableWaitList.Clear();
        }
        s_isPaused = false;
    }

    public static PausableWait NewPausableWait()
    {
        PausableWait wait = new PausableWait(s_sourceBehavior);
        s_pausableWaitList.Add(wait);
        return wait;
    }
}
