/*
 * Supplies an ObjectMessageService whose only specialisation is the MessageType it reports,
 * OpportunityStage; everything else is inherited from ObjectMessageService.
 */
using PELDEBEX.ServerCluster.Core;
using PELDEBEX.ServerCluster.Entity;
using PELDEBEX.ServerCluster.Permission;

namespace PELDEBEX.ServerCluster.Module
{
    /// <summary>
    /// 商机阶段服务消息类
    /// </summary>
    /// <remarks>
    /// 可向该类注册自己感兴趣的消息的监听
    /// 该类在触发相应事件发生时，向感兴趣的监听者广播商机阶段相关的消息
    /// </remarks>
    public class OpportunityStageMessageService : ObjectMessageService
    {
        /// <summary>
        /// 创建商机阶段服务消息对象
        /// </summary>
        /// <param name="permissionService">权限服务接口</param>
        public OpportunityStageMessageService(IPermissionService permissionService)
            : base(permissionService)
        {
        }

        #region 实现基类中声明的抽象方法或属性

        /// <summary>
        /// The value is constant, so every instance reports the same type whatever permission
        /// service it was built with.
        /// </summary>
        protected override MessageType MessageType
        {
            get { return MessageType.OpportunityStage; }
        }

        #endregion
    }
}
