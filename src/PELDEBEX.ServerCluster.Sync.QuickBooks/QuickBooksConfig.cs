/*
 * Holds one opt-in flag for QuickBooks sync. As a plain bool, it stays false until a caller sets
 * it.
 */
namespace PELDEBEX.ServerCluster.Sync.QuickBooks
{
    public class QuickBooksConfig
    {
        private bool _isSyncQuickBooksCompanyToJalneLixContact;
        public bool IsSyncQuickBooksCompanyToJalneLixContact
        {
            get { return _isSyncQuickBooksCompanyToJalneLixContact; }
            set { _isSyncQuickBooksCompanyToJalneLixContact = value; }
        }
    }
}
