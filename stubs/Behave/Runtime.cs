// Stand-in for the Behave behaviour-tree runtime (Behave.Runtime): the base Tree that generated
// trees such as BTPlayerBehaviorT0 derive from, the agent interface, results and forwards. Tick()
// and Reset() run the generated tree against the agent it was built for; ReflectForwards binds the
// agent's Init<Name>, Tick<Name> and Reset<Name> methods to each action.
using System;
using System.Reflection;

namespace Behave.Runtime
{
    public enum BehaveResult { Running, Success, Failure }

    public delegate BehaveResult TickForward(Tree sender);
    public delegate void ResetForward(Tree sender);

    public interface IAgent
    {
        BehaveResult Tick(Tree sender);
        void Reset(Tree sender);
        int SelectTopPriority(Tree sender, params int[] IDs);
    }

    public static class Core
    {
        public static void Init() { }
    }

    public static class Resources
    {
        public static float Time { get { return UnityEngine.Time.time; } }
        public static void LogError(string message) { UnityEngine.Debug.LogError(message); }

        /// <summary>Removes from the delegate every call whose target is the given object.</summary>
        public static void ClearDelegate<T>(ref T forward, object target) where T : class
        {
            var d = forward as Delegate;
            if (d == null) return;
            foreach (Delegate call in d.GetInvocationList())
                if (ReferenceEquals(call.Target, target)) d = Delegate.Remove(d, call);
            forward = d as T;
        }
    }

    public abstract class Tree
    {
        IAgent _agent;

        protected void Init(IAgent agent) { _agent = agent; }

        public BehaveResult Tick() { return Tick(_agent, this, null); }
        public void Reset() { Reset(_agent, this, null); }

        /// <summary>Binds Init&lt;name&gt;, Tick&lt;name&gt; and Reset&lt;name&gt; of the target to the action.</summary>
        protected void ReflectForwards(object target, int id, string name)
        {
            const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
            Type type = target.GetType();
            MethodInfo init = type.GetMethod("Init" + name, flags, null, new[] { typeof(Tree) }, null);
            MethodInfo tick = type.GetMethod("Tick" + name, flags, null, new[] { typeof(Tree) }, null);
            MethodInfo reset = type.GetMethod("Reset" + name, flags, null, new[] { typeof(Tree) }, null);
            if (init != null) SetInitForward(id, (TickForward)Delegate.CreateDelegate(typeof(TickForward), target, init));
            if (tick != null) SetTickForward(id, (TickForward)Delegate.CreateDelegate(typeof(TickForward), target, tick));
            if (reset != null) SetResetForward(id, (ResetForward)Delegate.CreateDelegate(typeof(ResetForward), target, reset));
        }

        public abstract Type LibraryActions { get; }
        public abstract bool TickActive { get; }
        public abstract int ActiveContext { get; set; }
        public abstract float Frequency { get; }
        public abstract int ActiveID { get; }
        public abstract string ActiveStringParameter { get; }
        public abstract float ActiveFloatParameter { get; }
        public abstract IAgent ActiveAgent { get; }
        public abstract object ActiveData { get; }
        public abstract int LastTicked { get; }
        public abstract int LastTickedAction { get; set; }
        public abstract int LastTickedDecorator { get; set; }
        public abstract float LastTickTime { get; }
        public abstract string Name { get; }
        public abstract int ActiveComponent { get; }
        public abstract bool TickInit { get; }
        public abstract Tree ActiveReferenceTree { get; }
        public abstract int DataSize { get; }
        public abstract bool DebugAvailable { get; }
        public abstract byte[] AssetData { get; }
        public abstract bool Plugged { get; set; }

        public abstract BehaveResult Tick(IAgent agent, Tree sender, object data);
        public abstract void Reset(IAgent agent, Tree sender, object data);
        public abstract BehaveResult TickAgent(int id, bool init, Tree sender, string stringParameter, float floatParameter);
        public abstract void ResetAgent(int id, Tree sender, string stringParameter, float floatParameter);
        public abstract bool SetInitForward(int id, TickForward init);
        public abstract bool SetTickForward(int id, TickForward tick);
        public abstract bool SetResetForward(int id, ResetForward reset);
        public abstract void ReflectForwards(object target);
        public abstract void ResetForwards(object target);
    }
}
