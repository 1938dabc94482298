using System;

namespace Communication
{
    /// <summary>
    /// Named events: listeners subscribe to an event name, and a broadcast under that name reaches
    /// all of them.
    /// </summary>
    public interface ICommunication
    {
        void BroadcastEvent<T>(string eventName, T args) where T : EventArgs;

        void SubscribeToEvent<T>(string eventName, Communication.EventListener<T> listenerDelegate) where T : EventArgs;

        void UnSubscribeFromEvent<T>(string eventName, Communication.EventListener<T> listenerDelegate) where T : EventArgs;
    }
}
