/*
 * Declares asynchronous company operations: resolving a company name to a Guid for a user, getting
 * and saving CompanyLong records, and loading names for a list of ids.
 */
using System.Collections.Generic;
using PELDEBEX.ServerCluster.Client;
using System.Threading.Tasks;
using System;

namespace PELDEBEX.ServerCluster.Sync.Integration
{
	public interface ICompanySyncService
	{
		Task<Guid> FindByName(Guid userId, string companyName); // method
		Task<CompanyLong> Get(Guid id); // method
		Task<CompanyLong> Save(CompanyLong savingCompanyLong); // method
		Task<IList<string>> LoadAllCompanyNames(IList<Guid> ids); // method
	}
}
