// Stand-in for StrangeIoC's event dispatcher: listeners with or without the event, Dispatch with
// or without data, and triggerables (the command binder) told of every event first.
using System;
using System.Collections.Generic;
using strange.extensions.dispatcher.api;

namespace strange.extensions.dispatcher.eventdispatcher.api
{
    public interface IEventDispatcher : IDispatcher
    {
        void AddListener(object evt, EventCallback callback);
        void AddListener(object evt, EmptyCallback callback);
        void RemoveListener(object evt, EventCallback callback);
        void RemoveListener(object evt, EmptyCallback callback);
    }
}

namespace strange.extensions.dispatcher.eventdispatcher.impl
{
    using strange.extensions.dispatcher.eventdispatcher.api;

    public class TmEvent : IEvent
    {
        public object type { get; set; }
        public IEventDispatcher target { get; set; }
        public object data { get; set; }

        public TmEvent(object type, IEventDispatcher target, object data)
        {
            this.type = type;
            this.target = target;
            this.data = data;
        }
    }

    public class EventDispatcher : IEventDispatcher, ITriggerProvider
    {
        private readonly Dictionary<object, List<Delegate>> listeners = new Dictionary<object, List<Delegate>>();
        private readonly List<ITriggerable> triggerables = new List<ITriggerable>();

        public void AddListener(object evt, EventCallback callback)
        {
            Add(evt, callback);
        }

        public void AddListener(object evt, EmptyCallback callback)
        {
            Add(evt, callback);
        }

        public void RemoveListener(object evt, EventCallback callback)
        {
            Remove(evt, callback);
        }

        public void RemoveListener(object evt, EmptyCallback callback)
        {
            Remove(evt, callback);
        }

        private void Add(object evt, Delegate callback)
        {
            List<Delegate> list;
            if (!listeners.TryGetValue(evt, out list))
            {
                list = new List<Delegate>();
                listeners[evt] = list;
            }
            if (!list.Contains(callback)) list.Add(callback);
        }

        private void Remove(object evt, Delegate callback)
        {
            List<Delegate> list;
            if (listeners.TryGetValue(evt, out list)) list.Remove(callback);
        }

        public void Dispatch(object eventType)
        {
            Dispatch(eventType, null);
        }

        /// <summary>
        /// A listener added while the event is sent is called from the next event on; one removed
        /// while it is sent is not called for it any more.
        /// </summary>
        public void Dispatch(object eventType, object data)
        {
            // Data that is already an event is wrapped in a new TmEvent here. StrangeIoC's
            // dispatcher passes such data on as the event itself.
            IEvent evt = new TmEvent(eventType, this, data);
            foreach (ITriggerable t in triggerables.ToArray()) t.Trigger(eventType, evt);
            List<Delegate> list;
            if (!listeners.TryGetValue(eventType, out list)) return;
            foreach (Delegate callback in list.ToArray())
            {
                if (!list.Contains(callback)) continue;
                if (callback is EventCallback withEvent) withEvent(evt);
                else ((EmptyCallback)callback)();
            }
        }

        public void AddTriggerable(ITriggerable target)
        {
            triggerables.Add(target);
        }

        public void RemoveTriggerable(ITriggerable target)
        {
            triggerables.Remove(target);
        }

        public int Triggerables
        {
            get { return triggerables.Count; }
        }
    }
}
