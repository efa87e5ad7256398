/*
 * Forwards property-object calls to the service object held by the base proxy. After an update it
 * calls OnChanged on the message service held by that base; reads send no notification.
 */
using System;

namespace PELDEBEX.ServerCluster.Object
{
    /// <summary>
    /// 属性对象的远程代理
    /// </summary>
    /// <typeparam name="TObject">属性对象类型</typeparam>
    public abstract class PropertyObjectServiceProxy<TObject, TIObjectService, TIObjectMessageService> : ObjectServiceProxy<TObject, TIObjectService, TIObjectMessageService>, IPropertyObjectService<TObject>
        where TObject : ObjectBase
        where TIObjectService : IPropertyObjectService<TObject>
        where TIObjectMessageService : IObjectMessageService
    {
        /// <summary>
        /// 构造方法，通过对象服务和对象消息服务进行对象构造
        /// </summary>
        /// <param name="objectService">对象服务</param>
        /// <param name="objectMessageService">对象消息服务</param>
        protected PropertyObjectServiceProxy(TIObjectService objectService, TIObjectMessageService objectMessageService) : base(objectService, objectMessageService)
        {
        }

        /// <summary>
        /// 判断属性对象是否被使用(使用情况：作为成员属性的值)
        /// </summary>
        /// <param name="id">属性对象的ID</param>
        public bool IsUsed(Guid id) => m_objectService.IsUsed(id);

        /// <summary>
        /// 更新(业务上的新建包含保存更新等)
        /// </summary>
        /// <param name="objects">要更新的对象</param>
        public virtual UpdateBag<TObject> Update(UpdateBag<TObject> objects)
        {
            // The returned bag is whatever the service produced, not the bag that was passed in.
            UpdateBag<TObject> result = m_objectService.Update(objects);
            // Runs only after Update returns. If the service throws, OnChanged is skipped and no
            // change is announced.
            m_objectMessageService.OnChanged();
            return result;
        }

        /// <summary>
        /// 获取Default
        /// </summary>
        public TObject GetDefault()
        {
            // A pure pass-through to the service; nothing is cached here.
            return m_objectService.GetDefault();
        }
    }
}
