/*
 * Ticket DAO that overrides Update so the Replies and Assignees collections of the stored ticket
 * are merged in before the base update runs.
 */
using System;

using PELDEBEX.ServerCluster.Entity;

namespace PELDEBEX.ServerCluster.Module
{
    /// <summary>
    /// 工单对象 <see cref="Ticket"/> 数据访问对象接口标准实现
    /// </summary>
    public class TicketDao : EntityDao<Ticket>, ITicketDao
    {
        /// <summary>
        /// 更新对象数据
        /// </summary>
        /// <param name="obj">待更新的对象</param>
        public override Ticket Update(Ticket obj)
        {
            if (obj == null)
            {
                throw new ArgumentNullException(nameof(obj));
            }

            if (obj.Id == Guid.Empty)
            {
                throw new ArgumentOutOfRangeException(nameof(obj), "Short对象的Id不能为空");
            }

            //合并多对多关系
            var oldObject = Load(obj.Id);
            // When the incoming ticket is a different instance from the one loaded, the loaded
            // copy is evicted from the session so that two objects with one Id are not tracked
            // together. Each collection is then combined with its stored version through
            // MergeList.
            if (!ReferenceEquals(obj, oldObject))
            {
                Session.Evict(oldObject);
                obj.Replies = MergeList(obj.Replies, oldObject.Replies);
                obj.Assignees = MergeList(obj.Assignees, oldObject.Assignees);
            }

            return base.Update(obj);
        }
    }
}
