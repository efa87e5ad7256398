using System;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Object
{
    /// <summary>
    /// 业务对象的服务的基类。
    /// </summary>
    public abstract class BaseService : MarshalByRefObject, IService
    {
        /// <summary>
        /// 初始化服务。
        /// </summary>
        public virtual void Initialize()
        {
        }
    }

   
}
