using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Module
{
    /// <summary>
    /// History service for phone additions.
    /// </summary>
    public class PhoneAdditionHistoryService : ObjectHistoryService<PhoneAdditionHistory>, IPhoneAdditionHistoryService
    {
        /// <summary>
        /// Primary constructor.
        /// </summary>
        /// <param name="phoneAdditionHistoryDao"></param>
        public PhoneAdditionHistoryService(IPhoneAdditionHistoryDao phoneAdditionHistoryDao)
            : base(phoneAdditionHistoryDao)
        {
        }
    }
}
