/*
 * Gives the shared history service base the data access object for SMS-to-company history and adds
 * nothing else.
 */
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Module
{
	public class SMSToCompanyHistoryService : ObjectHistoryService<SMSToCompanyHistory>, ISMSToCompanyHistoryService
	{
		public SMSToCompanyHistoryService(ISMSToCompanyHistoryDao smsToCompanyHistoryDao) : base(smsToCompanyHistoryDao)
		{
		}
	}
}
