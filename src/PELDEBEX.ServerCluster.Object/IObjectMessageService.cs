/*
 * Offers a single argument-free change notification.
 */
namespace PELDEBEX.ServerCluster.Object;

public interface IObjectMessageService
{
    void OnChanged();
}
