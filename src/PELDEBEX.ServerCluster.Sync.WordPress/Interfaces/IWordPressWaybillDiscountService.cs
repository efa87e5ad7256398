namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Contract of WordPressWaybillDiscountService (interface list written on the class, plus its public methods).
    /// </summary>
    public interface IWordPressWaybillDiscountService : IWordPressEntityService<WordPressWaybillDiscount>
    {
    }
}
