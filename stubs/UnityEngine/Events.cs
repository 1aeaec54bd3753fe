// Stand-in for Unity's UnityEngine.Events (UnityEvent, UnityAction) and UnityEngine.EventSystems (pointer/drag handler interfaces, PointerEventData).
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);

    // The inspector's persistent calls (a target and a method without arguments), copied by Instantiate.
    [System.Serializable] public class PersistentCall { public Object target; public string method; }

    public abstract class UnityEventBase { public List<PersistentCall> persistentCalls = new List<PersistentCall>(); }

    public class UnityEvent : UnityEventBase
    {
        readonly List<UnityAction> calls = new List<UnityAction>();
        public void AddListener(UnityAction call) => calls.Add(call);
        public void Invoke()
        {
            foreach (var p in persistentCalls) p.target.GetType().GetMethod(p.method).Invoke(p.target, null);
            foreach (var c in calls.ToArray()) c();
        }
    }

    public class UnityEvent<T0> : UnityEventBase
    {
        readonly List<UnityAction<T0>> calls = new List<UnityAction<T0>>();
        public void AddListener(UnityAction<T0> call) => calls.Add(call);
        /// <summary>
        /// The generic Invoke runs only the AddListener calls and skips persistentCalls, whereas
        /// Unity's UnityEvent&lt;T0&gt; also invokes the listeners set in the inspector.
        /// </summary>
        public void Invoke(T0 arg0) { foreach (var c in calls.ToArray()) c(arg0); }
    }
}

namespace UnityEngine.EventSystems
{
    public interface IPointerClickHandler { void OnPointerClick(PointerEventData eventData); }
    public interface IBeginDragHandler { void OnBeginDrag(PointerEventData eventData); }
    public interface IDragHandler { void OnDrag(PointerEventData eventData); }
    public interface IEndDragHandler { void OnEndDrag(PointerEventData eventData); }

    public class PointerEventData { }
}
