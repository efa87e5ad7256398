/*
 * Declares the data-access and service contracts for contacts, their history, their dated links to
 * companies, and the sync headers for contact-to-company and contact-to-project links. Both header
 * services offer LoadAll by a last synced time or by a list of ids, and each returns headers keyed
 * by Guid. The remaining interfaces add nothing to their generic bases.
 */
using NHibernate;
using PELDEBEX.ServerCluster.Entity;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Property;
using PELDEBEX.ServerCluster.Relation;
using PELDEBEX.Utils.Common;
using Spring.Transaction.Interceptor;
using System.Collections.Generic;
using System.Linq;
using System;

namespace PELDEBEX.ServerCluster.Module
{
    public interface IContactDao : IEntityDao<Contact>
    {
    }

    public interface IContactHistoryDao : IObjectHistoryDao<ContactHistory>
    {
    }

    public interface IContactHistoryService : IObjectHistoryService<ContactHistory>
    {
    }

    public interface IContactToCompanyDateRangeDao : IObjectDao<ContactToCompanyDateRange>
    {
    }

    public interface IContactToCompanyDateRangeHistoryDao : IObjectHistoryDao<ContactToCompanyDateRangeHistory>
    {
    }

    public interface IContactToCompanySyncHeaderService : IObjectHeaderService<ContactToCompanySyncHeader>
    {
        IDictionary<Guid, ContactToCompanySyncHeader> LoadAll(DateTime lastSyncedDateTime);
        IDictionary<Guid, ContactToCompanySyncHeader> LoadAll(IList<Guid> idList);
    }

    public interface IContactToProjectSyncHeaderService : IObjectHeaderService<ContactToProjectSyncHeader>
    {
        IDictionary<Guid, ContactToProjectSyncHeader> LoadAll(DateTime lastSyncedDateTime);
        IDictionary<Guid, ContactToProjectSyncHeader> LoadAll(IList<Guid> idList);
    }
}
