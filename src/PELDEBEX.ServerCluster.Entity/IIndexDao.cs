/*
 * Update and Delete return an Index, and LoadAll returns the Index subtype chosen by T.
 */
using System.Collections.Generic;

namespace PELDEBEX.ServerCluster.Entity
{
    public interface IIndexDao
    {
        Index Update(Index index);
        Index Delete(Index index);
        IList<T> LoadAll<T>() where T : Index;
    }
}
