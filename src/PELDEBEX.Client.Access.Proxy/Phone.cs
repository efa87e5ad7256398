/*
 * Gives the client a call-stage store over the shared connection, built on first read and reused
 * after that.
 */
using PELDEBEX.ServerCluster.Module;

namespace PELDEBEX.Client.Access.Proxy
{
    public partial interface IClientImpl
    {
        IObjectDB<PhoneStage> PhoneStageDB { get; }
    }

    public partial class ClientImpl
    {
        /// <summary>
        /// Stays null until PhoneStageDB is first read, then serves every later read.
        /// </summary>
        private IObjectDB<PhoneStage> phoneStageDB;

        /// <summary>Call stages through the server's IPhoneStageService.</summary>
        public IObjectDB<PhoneStage> PhoneStageDB => phoneStageDB ??= new ServiceObjectDB<PhoneStage>(connection, "PhoneStage");
    }
}
