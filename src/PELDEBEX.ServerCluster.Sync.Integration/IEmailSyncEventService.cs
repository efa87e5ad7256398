/*
 * Exposes one event that delivers EmailSendEventArgs to subscribed Action handlers.
 */
using System;

namespace PELDEBEX.ServerCluster.Sync.Integration
{
	public interface IEmailSyncEventService
	{
		event Action<EmailSendEventArgs> EmailSendEventArgsEvent; // event
	}
}
