/*
 * Gives the shared object service base the SMS-to-company data access object and adds nothing
 * else.
 */
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Module
{
	public class SMSToCompanyService : ObjectService<SMSToCompany>, ISMSToCompanyService
	{
		public SMSToCompanyService(ISMSToCompanyDao smsToCompanyDao) : base(smsToCompanyDao)
		{
		}
	}
}
