/*
 * Gives the shared object service base the SMS-to-contact data access object and adds nothing
 * else.
 */
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Module
{
	public class SMSToContactService : ObjectService<SMSToContact>, ISMSToContactService
	{
		public SMSToContactService(ISMSToContactDao smsToContactDao) : base(smsToContactDao)
		{
		}
	}
}
