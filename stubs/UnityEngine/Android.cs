// Stand-in for the Unity engine's Java bridge (AndroidJavaObject, AndroidJavaClass) and for the
// Java side's UnityPlayer.UnitySendMessage. A Java class name resolves to the C# class of the same
// namespace and name in stubs/Android/, whose methods are called by name.
using System;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class AndroidJavaObject
    {
        readonly Type _class;
        readonly object _instance;

        public AndroidJavaObject(string className, params object[] args) : this(className, true, args) { }

        internal AndroidJavaObject(string className, bool create, object[] args)
        {
            _class = typeof(AndroidJavaObject).Assembly.GetType(className);
            if (_class == null) throw new Exception("java.lang.ClassNotFoundException: " + className);
            if (create) _instance = Activator.CreateInstance(_class, args);
        }

        object Invoke(string methodName, object[] args)
        {
            var method = _class.GetMethods(BindingFlags.Public | BindingFlags.Static | BindingFlags.Instance)
                .FirstOrDefault(m => m.Name == methodName && m.GetParameters().Length == args.Length);
            if (method == null) throw new Exception("java.lang.NoSuchMethodError: " + _class.FullName + "." + methodName);
            try { return method.Invoke(method.IsStatic ? null : _instance, args); }
            catch (TargetInvocationException e) { throw e.InnerException; }
        }

        public void Call(string methodName, params object[] args) { Invoke(methodName, args); }
        public T Call<T>(string methodName, params object[] args) { return (T)Invoke(methodName, args); }
        public void CallStatic(string methodName, params object[] args) { Invoke(methodName, args); }
        public T CallStatic<T>(string methodName, params object[] args) { return (T)Invoke(methodName, args); }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className, false, new object[0]) { }
    }
}

namespace com.unity3d.player
{
    using UnityEngine;

    public static class UnityPlayer
    {
        /// <summary>Delivers the message to the named GameObject on the next frame, as the player does.</summary>
        public static void UnitySendMessage(string objectName, string methodName, string message)
        {
            Engine.Post(() =>
            {
                GameObject target = GameObject.Find(objectName);
                if (target == null) Debug.Log("UnitySendMessage: object " + objectName + " not found");
                else target.SendMessage(methodName, message);
            });
        }
    }
}
