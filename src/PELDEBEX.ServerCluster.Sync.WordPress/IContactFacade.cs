/*
 * Contract that persists a contact with its extended details and returns a Guid.
 */
namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    using System;

    public interface IContactFacade
    {
        Guid Save(ContactLongExtension contactLong);
    }
}
