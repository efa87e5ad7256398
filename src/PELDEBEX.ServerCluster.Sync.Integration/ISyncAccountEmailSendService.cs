/*
 * Declares one asynchronous send that takes an account Guid and an .eml file path.
 */
using System.Threading.Tasks;
using System;

namespace PELDEBEX.ServerCluster.Sync.Integration
{
	public interface ISyncAccountEmailSendService
	{
		Task SendEmail(Guid accountId, string emlFilePath); // method
	}
}
