using System;
using System.Collections.Generic;
using PELDEBEX.ServerCluster.Depot;

namespace PELDEBEX.ServerCluster.BinaryFile
{
    /// <summary>
    /// Class Name: FileDepotService
    /// Description: This is the implemention of IDepotService interface
    /// </summary>
    public class FileDepotService : System.MarshalByRefObject, IDepotService
    {
        #region IDepotService Members

        /// <summary>
        /// Description: List all depots
        /// </summary>
        /// <returns></returns>
        public System.Collections.Generic.IList<Depot.Depot> ListDepots()
        {
            // Returns the shared cached list from FileDepotManager.
            return FileDepotManager.Depots;
        }//ListDepots()

        /// <summary>
        /// Returning null gives this remoted object an unlimited lease so it is not collected while
        /// clients hold references.
        /// </summary>
        public override object InitializeLifetimeService()
        {
            return null;
        }
        #endregion
    }// FileDepotService
}// PELDEBEX.ServerCluster.BinaryFile
