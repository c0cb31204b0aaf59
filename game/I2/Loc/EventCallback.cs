/*
 * Holds a serializable target and method name and calls that method through SendMessage, but only
 * in play mode.
 */
using UnityEngine;
using I2.Loc;

namespace I2.Loc
{
    [System.Serializable]
    public class EventCallback
    {
        public MonoBehaviour Target;
        public string MethodName = string.Empty;

        public void Execute(Object Sender = null)
        {
            if (Target && Application.isPlaying)
                Target.SendMessage(MethodName, Sender, SendMessageOptions.DontRequireReceiver);
        }
    }
}
