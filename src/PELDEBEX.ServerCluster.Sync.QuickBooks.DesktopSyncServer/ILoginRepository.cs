/*
 * Contract for a store that returns every user it knows as a list of strings.
 */
using System.Collections.Generic;
namespace PELDEBEX.ServerCluster.Sync.QuickBooks
{
    public interface ILoginRepository
    {
        IList<string> GetAllUsers();
    }
}
