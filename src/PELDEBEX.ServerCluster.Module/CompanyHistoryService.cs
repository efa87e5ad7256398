/*
 * Company history service that adds no logic, only passing the history DAO to its generic base.
 */
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Module
{
	public class CompanyHistoryService : ObjectHistoryService<CompanyHistory>, ICompanyHistoryService
	{
		public CompanyHistoryService(ICompanyHistoryDao companyHistoryDao): base(companyHistoryDao)
		{
		}
	}
}
