// Stand-in for the ads service (UnityEngine.Advertisements): no ad network here. Show prints the
// ad and answers Finished through the options' callback, as a watched ad would.
using System;

namespace UnityEngine.Advertisements
{
    public enum ShowResult { Failed, Skipped, Finished }

    public class ShowOptions
    {
        public bool pause { get; set; }
        public Action<ShowResult> resultCallback { get; set; }
    }

    public static class Advertisement
    {
        public static bool isSupported { get { return true; } }
        public static bool allowPrecache { get; set; }

        public static void Initialize(string appId, bool testMode)
        {
            Debug.Log("[stand-in] ads initialised: " + appId);
        }

        public static void Show(string zoneId, ShowOptions options)
        {
            Debug.Log("[stand-in] ad shown: " + (zoneId ?? "default placement"));
            if (options != null && options.resultCallback != null) options.resultCallback(ShowResult.Finished);
        }
    }
}
