// Stand-in for the game's Java utility class com.belvazo.Unity3dUtil: the build's flavour, the
// store's rate-us dialog (printed), and the experiment value that the Tag Manager container would
// give, answered only for a key that a test or the host's --experiment option has set.
using System.Collections.Generic;
using com.unity3d.player;
using UnityEngine;

namespace com.belvazo
{
    public class Unity3dUtil
    {
        /// <summary>Experiment values by key, as a test or the host's --experiment option sets them.</summary>
        public static readonly Dictionary<string, long> ExperimentValues = new Dictionary<string, long>();

        public static string GetFlavor() { return "play_store"; }

        public static void ShowRateUsPopupGoogle() { Debug.Log("[stand-in] rate-us dialog of the play_store"); }
        public static void ShowRateUsPopupAmazon() { Debug.Log("[stand-in] rate-us dialog of the amazon store"); }

        public static void GetExperimentLongValue(string containerId, string key)
        {
            long value;
            if (ExperimentValues.TryGetValue(key, out value))
                UnityPlayer.UnitySendMessage("MenuSceneController", "SetExperimentData", value.ToString());
        }
    }
}
