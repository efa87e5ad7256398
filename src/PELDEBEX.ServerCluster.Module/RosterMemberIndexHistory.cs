namespace PELDEBEX.ServerCluster.Module
{
    using PELDEBEX.ServerCluster.Entity;
    using PELDEBEX.ServerCluster.Object;

    /// <summary>
    /// Represents RosterMemberIndexHistory.
    /// </summary>
    public class RosterMemberIndexHistory : Index
    {
        /// <summary>
        /// Initializes a new instance of the RosterMemberIndexHistory class.
        /// </summary>
        public RosterMemberIndexHistory()
        {
            
        }
    }
}
