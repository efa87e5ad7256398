/*
 * Reads, saves, updates and deletes JalneLixCustomer records, fetching either by id alone or by
 * CustomerType plus id.
 */
using System;

namespace PELDEBEX.ServerCluster.Sync.QuickBooks
{
    public interface IJalneLixCustomerService
    {
        JalneLixCustomer Get(Guid customerId);

        JalneLixCustomer Get(CustomerType customerType, Guid customerId);

        JalneLixCustomer Save(JalneLixCustomer customer, Guid? defaultCategoryId, bool isDeleteOld, bool replicationMode = false);

        JalneLixCustomer Update(JalneLixCustomer customer, Guid? defaultCategoryId, bool isDeleteOld);

        void Delete(Guid customerId);

        void Delete(JalneLixCustomer jalneLixCustomer);

        /// <summary>
        /// Looks up one user's customer of a given CustomerType by its distinction string.
        /// </summary>
        JalneLixCustomer GetCustomer(Guid userId, CustomerType customerType, string distinction);
    }
}
