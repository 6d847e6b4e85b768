// Stand-in for the StrangeIoC framework: the event dispatcher (strange.extensions.dispatcher.eventdispatcher),
// which calls listeners and triggerables (command binders) with an IEvent of type, target and data.
using System;
using System.Collections.Generic;
using strange.extensions.context.impl;
using strange.extensions.dispatcher.api;
using strange.extensions.dispatcher.eventdispatcher.api;

namespace strange.extensions.dispatcher.eventdispatcher.api
{
    public interface IEventDispatcher : IDispatcher
    {
        void AddListener(object evt, EventCallback callback);
        void AddListener(object evt, EmptyCallback callback);
        void RemoveListener(object evt, EventCallback callback);
        void RemoveListener(object evt, EmptyCallback callback);
        /// <summary>Adds the listener when toAdd is true, removes it otherwise.</summary>
        void UpdateListener(bool toAdd, object evt, EmptyCallback callback);
    }
}

namespace strange.extensions.dispatcher.eventdispatcher.impl
{
    public class EventDispatcherException : Exception
    {
        public EventDispatcherException(string message) : base(message)
        {
        }
    }

    public class TmEvent : IEvent
    {
        public TmEvent(object type, IEventDispatcher target, object data)
        {
            this.type = type;
            this.target = target;
            this.data = data;
        }

        public object type { get; set; }

        public IEventDispatcher target { get; set; }

        public object data { get; set; }
    }

    /// <summary>Listeners are kept per event key in the order added (a listener is added once); a
    /// dispatch first triggers the triggerables, then calls the listeners still registered.</summary>
    public class EventDispatcher : IEventDispatcher, ITriggerProvider
    {
        private readonly Dictionary<object, List<Delegate>> listeners = new Dictionary<object, List<Delegate>>();
        private readonly List<ITriggerable> triggerables = new List<ITriggerable>();

        /// <summary>Set on a context's dispatcher: bridged keys go to every context's dispatcher.</summary>
        internal CrossContextBridge bridge;

        /// <summary>True for the cross-context dispatcher, which relays every key.</summary>
        internal bool relayAll;

        public int Triggerables
        {
            get { return triggerables.Count; }
        }

        public void AddTriggerable(ITriggerable target)
        {
            if (!triggerables.Contains(target))
            {
                triggerables.Add(target);
            }
        }

        public void RemoveTriggerable(ITriggerable target)
        {
            triggerables.Remove(target);
        }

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

        public void UpdateListener(bool toAdd, object evt, EmptyCallback callback)
        {
            if (toAdd)
            {
                Add(evt, callback);
            }
            else
            {
                Remove(evt, callback);
            }
        }

        public void Dispatch(object eventType)
        {
            Dispatch(eventType, null);
        }

        public void Dispatch(object eventType, object data)
        {
            CheckKey(eventType);
            // A mediator that passes on the event it received sends a fully formed event: its
            // data goes on under the new key, as StrangeIoC does.
            IEvent given = data as IEvent;
            if (given != null)
            {
                data = given.data;
            }
            if (bridge != null && (relayAll || bridge.Relays(eventType)))
            {
                bridge.Relay(this, eventType, data);
            }
            else
            {
                Deliver(new TmEvent(eventType, this, data));
            }
        }

        /// <summary>Runs the triggerables and listeners of this dispatcher only.</summary>
        internal void Deliver(IEvent evt)
        {
            foreach (ITriggerable t in triggerables.ToArray())
            {
                t.Trigger(evt.type, evt);
            }
            List<Delegate> list;
            if (!listeners.TryGetValue(evt.type, out list))
            {
                return;
            }
            foreach (Delegate callback in list.ToArray())
            {
                if (!list.Contains(callback))
                {
                    continue;
                }
                EventCallback withEvent = callback as EventCallback;
                if (withEvent != null)
                {
                    withEvent(evt);
                }
                else
                {
                    ((EmptyCallback)callback)();
                }
            }
        }

        private void Add(object evt, Delegate callback)
        {
            CheckKey(evt);
            List<Delegate> list;
            if (!listeners.TryGetValue(evt, out list))
            {
                listeners[evt] = list = new List<Delegate>();
            }
            if (!list.Contains(callback))
            {
                list.Add(callback);
            }
        }

        private void Remove(object evt, Delegate callback)
        {
            List<Delegate> list;
            if (evt != null && listeners.TryGetValue(evt, out list))
            {
                list.Remove(callback);
            }
        }

        private static void CheckKey(object evt)
        {
            if (evt == null)
            {
                throw new EventDispatcherException("An event key may not be null.");
            }
        }
    }
}
