// Stand-in for the Unity engine's UnityEngine.Events: the action delegates and listener lists.
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 a);
    public delegate void UnityAction<T0, T1>(T0 a, T1 b);
    public delegate void UnityAction<T0, T1, T2>(T0 a, T1 b, T2 c);

    /// <summary>Listeners added at run time are not copied by Instantiate: a copy starts with none.</summary>
    public class UnityEvent : ICloneableForCopy
    {
        public object CloneFor(System.Func<object, object> remap) => System.Activator.CreateInstance(GetType());
        readonly List<UnityAction> calls = new List<UnityAction>();
        public void AddListener(UnityAction a) => calls.Add(a);
        public void Invoke() { foreach (var c in calls.ToArray()) c(); }
    }

    public class UnityEvent<T> : ICloneableForCopy
    {
        public object CloneFor(System.Func<object, object> remap) => System.Activator.CreateInstance(GetType());
        readonly List<UnityAction<T>> calls = new List<UnityAction<T>>();
        public void AddListener(UnityAction<T> a) => calls.Add(a);
        public void Invoke(T v) { foreach (var c in calls.ToArray()) c(v); }
    }
}
