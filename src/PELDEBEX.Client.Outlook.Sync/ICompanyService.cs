/*
 * Declares company lookups by Guid or by name; a name lookup can yield several ids, and
 * LoadFirstCreatedCompanyId reduces such a list to a single Guid.
 */
using System;
using System.Collections.Generic;
using PELDEBEX.Client.Framework.Business;

namespace PELDEBEX.Client.Outlook.Sync
{
    public interface ICompanyService
    {
        CompanyItem GetCompanyItem(Guid companyId);
        IList<Guid> GetCompaniesFromName(string companyName);
        Guid LoadFirstCreatedCompanyId(IList<Guid> companyIds);
    }
}
