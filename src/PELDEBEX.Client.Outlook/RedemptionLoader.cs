using Redemption;

namespace PELDEBEX.Utils.Redemption
{
    /// <summary>
    /// Creates Redemption sessions for the agent's services.
    /// </summary>
    public static class RedemptionLoader
    {
        public static RDOSession new_RDOSession()
        {
            return new RDOSession();
        }

        /// <summary>
        /// Opens a first session at start and reads the profiles, so that a library or profile fault
        /// shows in the start log rather than in the first request.
        /// </summary>
        public static void InitRdoSession()
        {
            RDOSessionUtils.GetSessionProfiles();
        }
    }
}
