/*
 * Declares a read-only string property, MailFolder, whose value implementations supply.
 */
namespace PELDEBEX.ServerCluster.Sync.Integration
{
	public interface IEmailSyncService
	{
		string MailFolder { get; } // property
	}
}
