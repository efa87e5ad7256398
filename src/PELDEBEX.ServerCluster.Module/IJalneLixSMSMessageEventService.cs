/*
 * Disposable event-source contract with listeners keyed by event type, a connected listener, and
 * asynchronous Start and Stop.
 */
using System;
using System.Threading.Tasks;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Module
{
    public interface IJalneLixSMSMessageEventService : IDisposable
    {
        void AddListener(string eventType, Action<JalneLixSMSMessageReceivedEventArgs> listener);

        void AddConnectedListener(Action listener);

        System.Threading.Tasks.Task Start();

        System.Threading.Tasks.Task Stop();
    }
}
