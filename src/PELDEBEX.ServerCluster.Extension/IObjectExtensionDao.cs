using System;
using System.Collections.Generic;

namespace PELDEBEX.ServerCluster.Extension
{
    /// <summary>
    /// Storage contract shared by every record type's extra fields, keyed by Guid.
    /// </summary>
    public interface IObjectExtensionDao<T> where T : ObjectExtension
    {
        /// <summary>
        /// Convenience api to create new Object Extension
        /// </summary>
        /// <returns>return Object Extension</returns>
        T New();  

        IList<T> LoadAll();

        T Load(Guid id);

        /// <summary>
        /// Returns the Guid identifying the stored extension.
        /// </summary>
        Guid Save(T objectExtension);

        void SaveOrUpdate(T objectExtension);
        void Delete(Guid id);

        /// <summary>
        /// Copies an existing extension as it stands.
        /// </summary>
        void Replicate(T objectExtension);
    }
}
