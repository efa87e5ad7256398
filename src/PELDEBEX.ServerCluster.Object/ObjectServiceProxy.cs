/*
 * Base for proxies that expose an IObjectService<TObject> API while holding a concrete object
 * service and a message service supplied by the constructor. Its Changed event lives in its own
 * delegate, and ObjectChanged raises it with the sender it received, unlike ObjectService, which
 * substitutes itself as sender.
 */
using System;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Object
{
    /// <summary>实体服务
    /// </summary>
    public abstract partial class ObjectServiceProxy<TObject, TIObjectService, TIObjectMessageService> : IObjectService<TObject>
        where TObject : IObjectBase
        where TIObjectService : IObjectService<TObject>
        where TIObjectMessageService : IObjectMessageService
    {
        protected readonly TIObjectService m_objectService;

        protected readonly TIObjectMessageService m_objectMessageService;


        private EventHandler<ChangedEventArgs> _changed;

        public virtual event EventHandler<ChangedEventArgs> Changed
        {
            add { _changed += value; }
            remove { _changed -= value; }
        }

        protected ObjectServiceProxy(TIObjectService objectService, TIObjectMessageService objectMessageService)
        {
            m_objectService = objectService;
            m_objectMessageService = objectMessageService;
        }

        public virtual void ObjectChanged(object sender, ChangedEventArgs changedEventArgs)
        {
            _changed?.Invoke(sender, changedEventArgs);
        }
    }
}
