/*
 * WCF endpoint that forwards Save, Update and Delete of map-mode entities to the injected
 * IEntityExtensionDao and adds no checks of its own. The ServiceBehavior makes one instance serve
 * all calls concurrently, so the DAO is shared across threads, while each DAO call opens its own
 * session.
 */
using System;
using System.ServiceModel;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Entity
{
    /// <summary>
    /// 实体类Web服务
    /// </summary>
    [ServiceBehavior(
        InstanceContextMode = InstanceContextMode.Single,
        ConcurrencyMode = ConcurrencyMode.Multiple
    )]
    public class EntityExtensionService : BaseService, IEntityExtensionService
    {
        #region Private Fields

        /// <summary>
        /// Set once in the constructor and then read by every concurrent call.
        /// </summary>
        private readonly IEntityExtensionDao entityExtensionDao;

        #endregion

        #region Public Constructor

        /// <summary>
        /// 实体类Web服务
        /// </summary>
        /// <param name="entityExtensionDao">数据访问对象</param>
        public EntityExtensionService(IEntityExtensionDao entityExtensionDao)
        {
            this.entityExtensionDao = entityExtensionDao;
        }

        #endregion

        #region IEntityExtensionService 成员

        /// <summary>
        /// 保存一个实体对象
        /// </summary>
        /// <param name="entityExtension">实体对象</param>
        /// <returns>保存结果</returns>
        public Guid Save(EntityExtension entityExtension)
        {
            // An unknown entity type surfaces here as the DAO's ObjectRetrievalFailureException.
            return entityExtensionDao.Save(entityExtension);
        }

        /// <summary>
        /// 更新一个实体对象
        /// </summary>
        /// <param name="entityExtension">实体对象</param>
        public void Update(EntityExtension entityExtension)
        {
            // The DAO ignores an unknown type, so this returns normally; Delete below behaves the
            // same way.
            entityExtensionDao.Update(entityExtension);
        }

        /// <summary>
        /// 删除一个实体对象
        /// </summary>
        /// <param name="entityExtension">实体对象</param>
        public void Delete(EntityExtension entityExtension)
        {
            entityExtensionDao.Delete(entityExtension);
        }

        #endregion
    }
}
