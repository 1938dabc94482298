using System;
using System.Collections.Generic;

namespace Communication
{
    /// <summary>
    /// Event bus keyed by event name. Each name holds one multicast delegate, so a name carries one
    /// args type; subscribing under a name with another args type throws.
    /// </summary>
    public class Communication : ICommunication
    {
        public delegate void EventListener<T>(T args);

        private readonly Dictionary<string, Delegate> _listeners = new Dictionary<string, Delegate>();

        /// <summary>
        /// A broadcast nobody listens to does nothing. Delegates are immutable, so listeners added
        /// or removed during a broadcast take effect from the next broadcast on.
        /// </summary>
        public void BroadcastEvent<T>(string eventName, T args) where T : EventArgs
        {
            Delegate listeners;
            if (_listeners.TryGetValue(eventName, out listeners) && listeners != null)
                ((EventListener<T>) listeners)(args);
        }

        public void SubscribeToEvent<T>(string eventName, EventListener<T> listenerDelegate) where T : EventArgs
        {
            Delegate listeners;
            _listeners.TryGetValue(eventName, out listeners);
            _listeners[eventName] = Delegate.Combine(listeners, listenerDelegate);
        }

        public void UnSubscribeFromEvent<T>(string eventName, EventListener<T> listenerDelegate) where T : EventArgs
        {
            Delegate listeners;
            if (_listeners.TryGetValue(eventName, out listeners))
                _listeners[eventName] = Delegate.Remove(listeners, listenerDelegate);
        }
    }
}
