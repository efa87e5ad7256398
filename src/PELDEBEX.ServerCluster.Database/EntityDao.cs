namespace PELDEBEX.ServerCluster.Database
{
    using System;
    using System.Collections.Generic;
    using System.Text;
    using PELDEBEX.ServerCluster.Object;

    /// <summary>
    /// The entity dao.
    /// </summary>
    public class EntityDao
    {
        /// <summary>
        /// Load the data and map to a specific type
        /// </summary>
        /// <typeparam name="TReturn">
        /// The type will be map to.
        /// </typeparam>
        /// <param name="access">
        /// Made from <see cref="Access"/>.
        /// </param>
        /// <param name="command">
        /// The command.
        /// </param>
        /// <param name="param">
        /// The param.
        /// </param>
        /// <param name="commandTimeout">
        /// The command Timeout.
        /// </param>
        /// <returns>
        /// Return a object
        /// </returns>
        public static TReturn Load<TReturn>(Access access, string command, Parameters param = null, int commandTimeout = 30)
        {
            // The query runs on the given access before mapping, so the result is read from the
            // state this call leaves on access.
            access.Query(command, param, commandTimeout);
            return DataBroker.LoadListOne<TReturn>(access);
        }

        /// <summary>
        /// Load all the object in database and map to a specific type
        /// </summary>
        /// <typeparam name="TReturn">
        /// The type will be map to.
        /// </typeparam>
        /// <param name="access">
        /// Made from <see cref="Access"/>.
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
        /// Return list of object.
        /// </returns>
        public static IList<TReturn> LoadAll<TReturn>(Access access, string command, Parameters param = null, int commandTimeout = 120)
        {
            access.Query(command, param, commandTimeout);
            return DataBroker.LoadList<TReturn>(access);
        }

        /// <summary>
        /// Load all the object in database and map to a specific type
        /// </summary>
        /// <typeparam name="TReturn">
        /// The type will be map to.
        /// </typeparam>
        /// <param name="access">
        /// Made from <see cref="Access"/>.
        /// </param>
        /// <param name="size">
        /// The size.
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
        /// Return list of object base.
        /// </returns>
        public static IList<TReturn> LoadAll<TReturn>(Access access, int size, string command, Parameters param = null, int commandTimeout = 120)
        {
            access.Query(command, param, commandTimeout);
            // Only the first size rows, from offset 0, are mapped; the total count is returned by
            // the broker but not used.
            return DataBroker.LoadList<TReturn>(access, true, 0, size, out int totalObject);
        }

        /// <summary>
        /// Loads rows whose ids fill the "{0}" slot of queryTemplate, in batches so that the id
        /// parameters plus the caller's parameters stay under the 2100 limit named below. Null or
        /// empty ids yield an empty list without a query.
        /// </summary>
        public static IList<T> LoadAllByIds<T>(Access access, string queryTemplate, IList<Guid> ids, Parameters parameters = null)
        {
            if (ids == null || ids.Count == 0)
            {
                return new List<T>();
            }
            else
            {
                if (parameters == null)
                {
                    parameters = new Parameters();
                }

                List<T> items = new List<T>();
                StringBuilder idQueryBuilder = new StringBuilder(ids.Count * 50);
                Parameters newParameters = parameters.Clone();

                string currQueryComplete;
                IList<T> currItems;

                // Parameter total for db only 2100
                int step = 2098 - parameters.Total;
                for (int i = 0; i < ids.Count; i++)
                {
                    // Names repeat from batch to batch because i % step starts again at zero; this
                    // holds only because newParameters is rebuilt from a fresh clone after each
                    // batch.
                    string currParam = string.Format(SqlAtParam.siPara, i % step);
                    newParameters.Add(currParam, ids[i]);
                    idQueryBuilder.Append(currParam);
                    idQueryBuilder.Append(SqlCommo.koma);

                    // True on the last id of a full batch. The trailing separator is cut off
                    // before the list is put into the template.
                    if (i % step == step - 1)
                    {
                        currQueryComplete = string.Format(queryTemplate, idQueryBuilder.ToString(0, idQueryBuilder.Length - 1));
                        currItems = LoadAll<T>(access, currQueryComplete, newParameters);
                        items.AddRange(currItems);

                        // Cloning the caller's parameters again keeps them in every batch and
                        // drops the ids just sent.
                        newParameters = parameters.Clone();
                        idQueryBuilder.Remove(0, idQueryBuilder.Length);
                    }
                }

                // A partial last batch is present only when ids were added since the last flush;
                // when the id count is an exact multiple of step, nothing is left and no extra
                // query runs.
                if (newParameters.Total > parameters.Total)
                {
                    currQueryComplete = string.Format(queryTemplate, idQueryBuilder.ToString(0, idQueryBuilder.Length - 1));
                    currItems = LoadAll<T>(access, currQueryComplete, newParameters);
                    items.AddRange(currItems);
                }

                return items;
            }
        }
    }
}
