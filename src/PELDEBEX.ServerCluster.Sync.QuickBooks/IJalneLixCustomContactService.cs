/*
 * Create, read, update and delete for ContactLong records keyed by Guid, plus lookup by user and
 * email address; Save and Update take an optional default category id.
 */
using System;
using PELDEBEX.ServerCluster.Client;

namespace PELDEBEX.ServerCluster.Sync.QuickBooks
{
    public interface IJalneLixCustomContactService
    {
        ContactLong Get(Guid contactId);

        ContactLong Save(ContactLong contactLong, Guid? defaultCategoryId, bool replicationMode = false);

        ContactLong Update(ContactLong contactLong, Guid? defaultCategoryId);

        void Delete(Guid contactId);

        ContactLong GetByEmail(Guid userId, string emailAddress);
    }
}
