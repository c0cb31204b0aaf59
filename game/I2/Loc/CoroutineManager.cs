/*
 * Provides one lazily created MonoBehaviour host, on a hidden GameObject, reached through
 * pInstance.
 */
using UnityEngine;

namespace I2.Loc
{
    public class CoroutineManager : MonoBehaviour
    {

        private static CoroutineManager mInstance;
        public static CoroutineManager pInstance
        {
            get
            {
                if (mInstance == null)
                {
                    GameObject lObj = new GameObject("GoogleTranslation");
                    // HideAndDontSave keeps the object out of the hierarchy and out of saved
                    // scenes.
                    lObj.hideFlags = HideFlags.HideAndDontSave;
                    mInstance = lObj.AddComponent<CoroutineManager>();

                }
                return mInstance;
            }
        }



    }
}
