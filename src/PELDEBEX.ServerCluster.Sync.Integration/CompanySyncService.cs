using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using PELDEBEX.ServerCluster.Client;
using PELDEBEX.ServerCluster.Database;
using PELDEBEX.ServerCluster.Entity;
using PELDEBEX.ServerCluster.Sync.Integration;

namespace PELDEBEX.ServerCluster.Sync.Integration
{
    /// <summary>
    /// Company adapter; unlike the calendar adapter, its methods carry no Transaction attribute.
    /// </summary>
    public class CompanySyncService : ICompanySyncService
    {
        private readonly ICompanyService _companyService;

        public CompanySyncService(ICompanyService companyService)
        {
            _companyService = companyService;
        }

        /// <summary>
        /// Runs the lookup on a new database access of its own, which is disposed before returning,
        /// even on an exception.
        /// </summary>
        public async Task<Guid> FindByName(Guid userId, string companyName)
        {
            // Completes at once; it only makes the method async, so exceptions surface through the
            // returned task.
            await Task.CompletedTask;

            using (var access = Access.NewAccess("New Session required"))
            {
                return CompanyOps.LoadCompanyByName(access, userId, companyName);
            }
        }

        /// <summary>
        /// Fetches a company by its id
        /// </summary>
        public async Task<CompanyLong> Get(Guid id)
        {
            await Task.CompletedTask;
            return _companyService.Get(id);
        }

        /// <summary>
        /// Saves a company
        /// </summary>
        public async Task<CompanyLong> Save(CompanyLong savingCompanyLong)
        {
            await Task.CompletedTask;
            // Passes false as the second Save argument, as the contact adapter also does.
            return _companyService.Save(savingCompanyLong, false);
        }
    
        /// <summary>
        /// Loads the names of the companies whose ids are in the list ids.
        /// </summary>
        /// <param name="ids">List of Id</param>
        /// <returns> List Company Name </returns>
        public Task<IList<string>> LoadAllCompanyNames(IList<Guid> ids)
        {
            return Task.FromResult(_companyService.LoadAllCompanyNames(ids));
        }
    }
}
