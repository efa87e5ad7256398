/*
 * Remote contract adding four session operations, save, update, delete and list all, to the
 * inherited permission base and service contracts.
 */
using System.Collections.Generic;
using System.ServiceModel;

using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Permission
{
    [ServiceContract]
    public interface ISessionService : IPermissionBaseService, IService
    {
        [OperationContract]
        Session Save(Session session);
        [OperationContract]
        Session Update(Session session);
        [OperationContract]
        void Delete(Session session);
        [OperationContract]
        IList<Session> LoadAll();
    }
}
