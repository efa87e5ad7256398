/*
 * Wraps one QuickBooks SDK entity of type TEntity together with a string Id and a DateTime
 * Timestamp, so sync code can handle it through IObjectBase<String>. The three properties are
 * stored independently and their setters check nothing.
 */
using System;
using Intuit.Ipp.Data;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Sync.QuickBooks
{

    public class BaseQuickBooksEntity<TEntity> : IObjectBase<String>
        where TEntity : IntuitEntity, IEntity
    {

        #region Private Declarations

        private TEntity entity;
        private String id;
        private DateTime timestamp;

        #endregion

        #region Properties

        public TEntity Entity
        {
            get { return entity; }
            set { entity = value; }
        }
        public String Id
        {
            get { return id; }
            set { id = value; }
        }

        public DateTime Timestamp
        {
            get { return timestamp; }
            set { timestamp = value; }
        }

        #endregion

    }

}
