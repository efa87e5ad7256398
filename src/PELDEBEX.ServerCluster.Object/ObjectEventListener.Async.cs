/*
 * Each event handler runs its synchronous counterpart inline on the calling thread and wraps the
 * outcome in an already completed task. A constructor records which events the listener serves.
 */
using System.Threading;
using System.Threading.Tasks;
using NHibernate.Event;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Object
{
    /// <summary>
    /// The asynchronous forms that NHibernate 5 listeners carry; each runs the synchronous one.
    /// </summary>
    public partial class ObjectEventListener
    {
        /// <summary>A listener for the given events, stamping with the system clock.</summary>
        public ObjectEventListener(EventListenerType listenerType) : this(new DateTimeSystem())
        {
            // ListenerType is set after the chained constructor has run, so this value wins.
            ListenerType = listenerType;
        }

        /// <summary>
        /// The cancellation token is never read, and the handler runs before the task is created.
        /// Cancelling cannot stop it, and its exceptions are thrown by this call rather than stored
        /// in the task.
        /// </summary>
        public Task<bool> OnPreInsertAsync(PreInsertEvent @event, CancellationToken cancellationToken) => Task.FromResult(OnPreInsert(@event));

        public Task<bool> OnPreUpdateAsync(PreUpdateEvent @event, CancellationToken cancellationToken) => Task.FromResult(OnPreUpdate(@event));

        public Task<bool> OnPreDeleteAsync(PreDeleteEvent @event, CancellationToken cancellationToken) => Task.FromResult(OnPreDelete(@event));

        /// <summary>
        /// The post-event handlers return nothing, so a completed task is returned once the handler
        /// finishes.
        /// </summary>
        public Task OnPostInsertAsync(PostInsertEvent @event, CancellationToken cancellationToken)
        {
            OnPostInsert(@event);
            return Task.CompletedTask;
        }

        public Task OnPostUpdateAsync(PostUpdateEvent @event, CancellationToken cancellationToken)
        {
            OnPostUpdate(@event);
            return Task.CompletedTask;
        }

        public Task OnPostDeleteAsync(PostDeleteEvent @event, CancellationToken cancellationToken)
        {
            OnPostDelete(@event);
            return Task.CompletedTask;
        }
    }
}
