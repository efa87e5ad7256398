/*
 * Declares one method that takes EmailSendEventArgs to trigger an email send event.
 */
namespace PELDEBEX.ServerCluster.Sync.Integration
{
	public interface IEmailSyncEventTriggerService
	{
		void TriggerEmailSendEvent(EmailSendEventArgs emailSendEventArgs); // method
	}
}
