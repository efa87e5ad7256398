/*
 * Generic event-handler contract with an event type name, a handler, and listener registration.
 */
using System;

namespace PELDEBEX.ServerCluster.Module
{
    public interface IJalneLixSMSCommonMessageEventService<T>
    {
        string EventType { get; }

        void Handle(T messageEvent);

        void AddListener(Action<T> action);
    }
}
