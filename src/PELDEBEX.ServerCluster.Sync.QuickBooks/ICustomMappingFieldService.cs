/*
 * Copies custom-mapped field values between a JalneLix object and an external object in either
 * direction, guided by a QuickBooksCustomerMapping; both objects are typed dynamic.
 */
namespace PELDEBEX.ServerCluster.Sync.QuickBooks
{
    public interface ICustomMappingFieldService
    {
        void TranslateFromJalneLixToExternal(
          dynamic jalneLixObj,
          dynamic externalObj,
          QuickBooksCustomerMapping customerMapping);

        void TranslateFromExternalToJalneLix(
          dynamic externalObj,
          dynamic jalneLixObj,
          QuickBooksCustomerMapping customerMapping);
    }
}
