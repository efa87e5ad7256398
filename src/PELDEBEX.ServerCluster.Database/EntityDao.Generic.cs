namespace PELDEBEX.ServerCluster.Database
{
    using System;
    using System.Collections.Generic;
    using PELDEBEX.ServerCluster.Object;

    /// <summary>
    /// The entity dao.
    /// </summary>
    /// <typeparam name="T">
    /// Kind of object
    /// </typeparam>
    public class EntityDao<T> : EntityDao
        where T : class, IObjectBase
    {
        /// <summary>
        /// Load the data and map into object this <see cref="Database.Access"/> is available.
        /// </summary>
        /// <param name="access">
        /// Made from <see cref="Access"/>
        /// </param>
        /// <param name="command">
        /// The command.
        /// </param>
        /// <param name="param">
        /// The param.
        /// </param>
        /// <returns>
        /// Return data, <see cref="Access"/> is filled.
        /// </returns>
        public static T Load(Access access, string command, Parameters param = null)
        {
            // The timeout is fixed at 30 seconds here, unlike the LoadAll overloads, which default
            // to 120.
            access.Query(command, param, 30);
            return DataBroker.LoadListOne<T>(access);
        }

        /// <summary>
        /// Load all the object and map to object k
        /// </summary>
        /// <param name="access">
        /// Made from <see cref="Access"/>    
        /// </param>
        /// <param name="command">
        /// The command.
        /// </param>
        /// <param name="param">
        /// The param.
        /// </param>
        /// <param name="commandTimeout">
        /// The command timeout.
        /// </param>
        /// <returns>
        /// Return value
        /// </returns>
        public static IList<T> LoadAll(Access access, string command, Parameters param = null, int commandTimeout = 120)
        {
            access.Query(command, param, commandTimeout);
            return DataBroker.LoadList<T>(access);
        }

        /// <summary>
        /// Load all the object and map to object
        /// </summary>
        /// <param name="access">
        /// Made from <see cref="Access"/>
        /// </param>
        /// <param name="size">
        /// The size.
        /// </param>
        /// <param name="command">
        /// The command.
        /// </param>
        /// <param name="param">
        /// The parameter.
        /// </param>
        /// <param name="commandTimeout">
        /// The timeout for current query, recommend to keep it over 60
        /// </param>
        /// <returns>
        /// Return list of object
        /// </returns>
        public static IList<T> LoadAll(Access access, int size, string command, Parameters param = null, int commandTimeout = 120)
        {
            access.Query(command, param, commandTimeout);
            // Maps at most size rows starting at the first row; the total count from the broker is
            // dropped.
            return DataBroker.LoadList<T>(access, true, 0, size, out int totalObject);
        }

        /// <summary>
        /// Loads ObjectBase rows for the table of T, filtered by the timestamp parameter, which the
        /// built query is expected to reference by the TIMESTAMP field name.
        /// </summary>
        public static IList<ObjectBase> LoadAllObjectBase(Access access, DateTime timestamp, int commandTimeout = 120)
        {
            string query = QueryBuilder.BuildLoadAllObjectBaseQuery<T>();
            Parameters parameters = new Parameters();
            parameters.Add(TableFieldName.TIMESTAMP, timestamp);
            return LoadAll<ObjectBase>(access, query, parameters, commandTimeout);
        }

        /// <summary>
        /// Load All the object.
        /// </summary>
        /// <param name="access">
        /// Made from <see cref="Access"/>
        /// </param>
        /// <param name="commandTimeout">
        /// The command timeout.
        /// </param>
        /// <returns>
        /// Return list of object
        /// </returns>
        public static IList<T> LoadAll(Access access, int commandTimeout = 120)
        {
            string query = QueryBuilder.BuildLoadAllQuery(typeof(T).Name);
            // The named argument is needed so the timeout does not bind to the Parameters slot.
            return LoadAll(access, query, commandTimeout: commandTimeout);
        }

        #region Mapping individually

        /// <summary>
        /// Read the object from database by identity
        /// </summary>
        /// <param name="access">
        /// Access provide the database connection
        /// </param>
        /// <param name="id">
        /// The identity.
        /// </param>
        /// <returns>
        /// Return the object.
        /// </returns>
        public static T Read(Access access, Guid id)
        {
            return DataBroker.Load<T>(access, id);
        }

        /// <summary>
        /// Insert the object to database
        /// </summary>
        /// <param name="access">
        /// Made from <see cref="Access"/>
        /// </param>
        /// <param name="obj">
        /// The obj.
        /// </param>
        /// <returns>
        /// Return guid.
        /// </returns>
        public static Guid Insert(Access access, T obj)
        {
            // Index items are marked for an index insert before writing, so the broker sees the
            // flag on the same object it persists.
            switch (obj)
            {
                case IIndexItem indexItem:
                    indexItem.IndexUpdate = DBIndexUpdateMethod.Insert;
                    break;
            }
            
            return DataBroker.Insert(access, obj);
        }

        /// <summary>
        /// Update the object to database
        /// </summary>
        /// <param name="access">
        /// Made from <see cref="Access"/>
        /// </param>
        /// <param name="obj">
        /// The obj.
        /// </param>
        public static void Update(Access access, T obj)
        {
            // A removed object keeps its present IndexUpdate value, so the index change already
            // set for removal is not replaced by an update.
            if (obj is IIndexItem indexItem && !obj.IsRemoved)
            {
                indexItem.IndexUpdate = DBIndexUpdateMethod.Update;
            }

            DataBroker.Update(access, obj);
        }

        /// <summary>
        /// Delete the object in database by identity.
        /// </summary>
        /// <param name="access">
        /// Made from <see cref="Access"/>
        /// </param>
        /// <param name="id">
        /// The identity.
        /// </param>
        public static void Delete(Access access, Guid id)
        {
            DataBroker.Delete<T>(access, id);
        }

        /// <summary>
        /// Delete the object
        /// </summary>
        /// <param name="access">
        /// Made from <see cref="Access"/>
        /// </param>
        /// <param name="obj">
        /// The obj.
        /// </param>
        public static void Delete(Access access, T obj)
        {
            DataBroker.Delete(access, obj);
        }

        /// <summary>
        /// Passes the object to the broker's replicate path with no index flag change, unlike
        /// Insert and Update.
        /// </summary>
        public static void Replicate(Access access, T obj)
        {
            DataBroker.Replicate(access, obj);
        }
        #endregion Mapping individually
    }
}
