/*
 * Adds the waybill store to the client interface and exposes it on the client as a get-only
 * property.
 */
using PELDEBEX.ServerCluster.Module;

namespace PELDEBEX.Client.Access.Proxy
{
    public partial interface IClientImpl
    {
        IEntityDB<Waybill, WaybillListView> WaybillDB { get; }
    }

    public partial class ClientImpl
    {
        /// <summary>Waybills through the server's api/Waybill.</summary>
        public IEntityDB<Waybill, WaybillListView> WaybillDB { get; }
    }
}
