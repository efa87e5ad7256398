/*
 * An Index subclass for email that adds only a parameterless constructor.
 */
using PELDEBEX.ServerCluster.Entity;

namespace PELDEBEX.ServerCluster.Module
{
   public class EmailIndex : Index
    {
        #region constructors

        public EmailIndex()
        {
        }
        #endregion
    }
}
