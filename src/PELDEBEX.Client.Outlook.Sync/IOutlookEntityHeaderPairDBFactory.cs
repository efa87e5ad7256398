/*
 * Declares a factory for a header-pair database; the out parameter makes it covariant, so a
 * factory of a derived type can stand in for a factory of its base type.
 */
namespace PELDEBEX.Client.Outlook.Sync
{
    public interface IOutlookEntityHeaderPairDBFactory<out TEntityHeaderPairDB>
    {
        TEntityHeaderPairDB GetHeaderPairDB();
    }
}
