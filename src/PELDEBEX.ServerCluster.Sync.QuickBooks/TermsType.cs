/*
 * Term kinds, Standard as 1 and DateDriven as 2, so the default value 0 names no member.
 */
namespace PELDEBEX.ServerCluster.Sync.QuickBooks
{
    public enum TermsType
    {
        Standard = 1,
        DateDriven = 2,
    }
}
