namespace PELDEBEX.ServerCluster.Module
{
    using PELDEBEX.ServerCluster.Entity;
    using PELDEBEX.ServerCluster.Object;
    
    /// <summary>
    /// Represents RosterMemberIndex
    /// </summary>
    public class RosterMemberIndex : Index
    {
        /// <summary>
        /// Initializes a new instance of the RosterMemberIndex class
        /// </summary>
        public RosterMemberIndex()
        {
        }
    }
}
