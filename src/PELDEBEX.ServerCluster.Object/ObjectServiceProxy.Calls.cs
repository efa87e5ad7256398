/*
 * Each member forwards its arguments to m_objectService and returns that service's answer. The
 * five writing members then also call OnChanged on m_objectMessageService. OnChanged takes no
 * arguments, so listeners learn only that something of this type changed, not which object or how.
 */
using System;
using System.Collections.Generic;

namespace PELDEBEX.ServerCluster.Object
{
    /// <summary>
    /// The service calls the proxy hands on: reads go straight to the service; each write then
    /// tells the message service that the objects changed.
    /// </summary>
    public abstract partial class ObjectServiceProxy<TObject, TIObjectService, TIObjectMessageService>
    {
        public virtual void Initialize() => m_objectService.Initialize();

        public virtual Type GetObjectType() => m_objectService.GetObjectType();

        public virtual bool Exists(Guid id) => m_objectService.Exists(id);

        public virtual IList<TObject> LoadAll() => m_objectService.LoadAll();

        public virtual ListResponse<TObject> LoadAll(PageSortFilter pageSortFilter) => m_objectService.LoadAll(pageSortFilter);

        public virtual TObject Get(Guid id) => m_objectService.Get(id);

        public virtual TObject Load(Guid id) => m_objectService.Load(id);

        public virtual IList<TObject> LoadAllByIds(IList<Guid> ids) => m_objectService.LoadAllByIds(ids);

        public virtual TObject Save(TObject obj)
        {
            // OnChanged runs only after Save returns; if Save throws, no change is announced.
            TObject result = m_objectService.Save(obj);
            m_objectMessageService.OnChanged();
            return result;
        }

        public virtual TObject Save(TObject obj, bool replicateMode)
        {
            // replicateMode reaches only the service; the notice sent is the same either way.
            TObject result = m_objectService.Save(obj, replicateMode);
            m_objectMessageService.OnChanged();
            return result;
        }

        public virtual TObject Update(TObject obj)
        {
            TObject result = m_objectService.Update(obj);
            m_objectMessageService.OnChanged();
            return result;
        }

        public virtual void Delete(TObject obj)
        {
            // Both Delete forms notify the same way, whether the object or only its id was given.
            m_objectService.Delete(obj);
            m_objectMessageService.OnChanged();
        }

        public virtual void Delete(Guid id)
        {
            m_objectService.Delete(id);
            m_objectMessageService.OnChanged();
        }
    }
}
