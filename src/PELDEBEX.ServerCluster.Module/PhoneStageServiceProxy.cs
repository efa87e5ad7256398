/*
 * Proxy for phone stage services whose only addition is the default stage request. It forwards
 * that request to the wrapped service's GetDefault, not to its GetDefaultStage, and inherits every
 * other member from the property object proxy base.
 */
using System.Linq.Expressions;
using PELDEBEX.ServerCluster.Entity;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Permission;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Module
{
    public class PhoneStageServiceProxy
        : PropertyObjectServiceProxy<PhoneStage, IPhoneStageService, IObjectMessageService>, IPhoneStageService
     {
        public PhoneStageServiceProxy(IPhoneStageService phoneStageService, IObjectMessageService objectMessageService)
            : base(phoneStageService, objectMessageService)
        { 
            
        }

        #region IPhoneStageService 成员


        public PhoneStage GetDefaultStage()
        {
            return m_objectService.GetDefault();
        }

        #endregion
    }
}
