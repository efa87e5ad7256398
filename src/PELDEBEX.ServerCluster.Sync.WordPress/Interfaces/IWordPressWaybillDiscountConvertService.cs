using PELDEBEX.ServerCluster.Module;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Contract of WordPressWaybillDiscountConvertService (interface list written on the class, plus its public methods).
    /// </summary>
    public interface IWordPressWaybillDiscountConvertService : ISyncEntityConvertService<long, WaybillDiscount, WordPressWaybillDiscount>
    {
    }
}
