/*
 * Contact roles numbered from 1, so the enum's default value 0 names no member.
 */
namespace PELDEBEX.ServerCluster.Sync.QuickBooks
{
    public enum ContactType
    {
        AdditionalContact = 1,
        PrimaryContact = 2,
        SecondaryContact = 3
    }
}
