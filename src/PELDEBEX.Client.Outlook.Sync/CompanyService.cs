/*
 * Offers company lookups. The first two methods read the CompanyDB from Access.Cache.Shared, by
 * company id or by name. LoadFirstCreatedCompanyId asks the server's CompanyDB through
 * ServerProvider to pick one id from the given list.
 */
using System;
using System.Collections.Generic;
using PELDEBEX.Client.Access.Cache.Shared;
using PELDEBEX.Client.Access.Proxy;
using PELDEBEX.Client.Framework.Business;

namespace PELDEBEX.Client.Outlook.Sync
{
    public class CompanyService : ICompanyService
    {
        public CompanyItem GetCompanyItem(Guid companyId)
        {
            return CompanyDB.CompanyFromCompanyId(companyId);
        }

        public IList<Guid> GetCompaniesFromName(string companyName)
        {
            return CompanyDB.GetCompaniesFromName(companyName);
        }

        public Guid LoadFirstCreatedCompanyId(IList<Guid> companyIds)
        {
            return ServerProvider.Server.CompanyDB.LoadFirstCreatedCompanyId(companyIds);
        }
    }
}
