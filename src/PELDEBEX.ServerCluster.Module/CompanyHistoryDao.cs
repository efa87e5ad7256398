/*
 * Data access for company history records; all behavior comes from the generic ObjectHistoryDao.
 */
using Spring.Data.Common;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Module
{
	public class CompanyHistoryDao : ObjectHistoryDao<CompanyHistory>, ICompanyHistoryDao
	{
		public CompanyHistoryDao()
		{
		}

	}
}
