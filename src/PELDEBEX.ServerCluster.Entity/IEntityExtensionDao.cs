/*
 * Declares storage operations for EntityExtension records, each addressed by an object name. Save
 * returns the record's Guid, while Update, Delete and Replicate return nothing.
 */
using System;
using System.Collections.Generic;

namespace PELDEBEX.ServerCluster.Entity
{
    public interface IEntityExtensionDao
    {
        EntityExtension Load(string objectName, Guid id);

        IList<EntityExtension> LoadAll(string objectName);

        /// <summary>
        /// The query string is paired with positional values passed through params.
        /// </summary>
        IList<EntityExtension> LoadMultiple(string objectName, string queryString, params object[] values);

        EntityExtension New(string objectName);

        Guid Save(EntityExtension entityExtension);

        void Update(EntityExtension entityExtension);

        void Delete(EntityExtension entityExtension);

        void Replicate(EntityExtension entityExtension);
    }
}
