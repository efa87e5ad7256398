/*
 * Gives the shared history service base the data access object for SMS-to-contact history and adds
 * nothing else.
 */
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Module
{
	public class SMSToContactHistoryService : ObjectHistoryService<SMSToContactHistory>, ISMSToContactHistoryService
	{
		public SMSToContactHistoryService(ISMSToContactHistoryDao smsToContactHistoryDao) : base(smsToContactHistoryDao)
		{
		}
	}
}
