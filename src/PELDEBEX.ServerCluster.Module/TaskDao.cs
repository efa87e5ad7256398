/*
 * Loads Task entities with all fourteen related collections filled in and detached, so callers can
 * read them after the session closes. Load builds on Get and turns a missing row into an
 * exception. Update reads the stored copy through Load, combines four child lists with it, and
 * then hands the object to the base update.
 */
using System;
using NHibernate;
using NHibernate.Linq;
using NHibernate.Transform;
using Spring.Data.NHibernate;
using PELDEBEX.ServerCluster.Entity;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Module
{
    public class TaskDao : EntityDao<Task>, ITaskDao
    {
        public override Task Get(Guid id)
        {
            if (id == Guid.Empty)
                return null;

            // Works in a session of its own, disposed at the end of the block, so the returned
            // task is not tied to this.Session.
            using (ISession session = this.SessionFactory.OpenSession())
            {
                Task task = session.Get<Task>(id);
                if (task == null)
                    return null;

                // Forces each lazy collection to load while the session is still open, because
                // reading an uninitialized collection after disposal would fail under NHibernate
                // lazy loading.
                NHibernateUtil.Initialize(task.Companies);
                NHibernateUtil.Initialize(task.Contacts);
                NHibernateUtil.Initialize(task.Projects);
                NHibernateUtil.Initialize(task.Calendars);
                NHibernateUtil.Initialize(task.Documents);
                NHibernateUtil.Initialize(task.Emails);
                NHibernateUtil.Initialize(task.Notes);
                NHibernateUtil.Initialize(task.Opportunities);
                NHibernateUtil.Initialize(task.Invoices);
                NHibernateUtil.Initialize(task.Phones);
                NHibernateUtil.Initialize(task.Trackings);
                NHibernateUtil.Initialize(task.Reminders);
                NHibernateUtil.Initialize(task.Attachments);
                NHibernateUtil.Initialize(task.Assignees);

                // Detaches the task so the session stops tracking it before it is disposed.
                session.Evict(task);

                return task;
            }
        }

        public override Task Load(Guid id)
        {
            if (id == Guid.Empty)
                throw new ArgumentOutOfRangeException("id", "id is Guid.Empty");

            // An empty id is rejected above, so a null from Get here means no stored task has this
            // id.
            Task task = this.Get(id);
            if (task == null)
                throw new HibernateObjectRetrievalFailureException(string.Format("{0} (id = '{1}')", typeof(Task).FullName, id));

            return task;
        }

        public override Task Update(Task obj)
        {
            if (obj == null)
                throw new ArgumentNullException("obj");
            if (obj.Id == Guid.Empty)
                throw new ArgumentOutOfRangeException("obj", "id is Guid.Empty");

            Task oldTask = this.Load(obj.Id);
            // The four child lists are combined only when the caller's object is not the loaded
            // copy, and the old copy is evicted from this.Session first.
            if (obj != oldTask)
            {
                this.Session.Evict(oldTask);

                obj.Trackings = MergeList(obj.Trackings, oldTask.Trackings);
                obj.Reminders = MergeList(obj.Reminders, oldTask.Reminders);
                obj.Attachments = MergeList(obj.Attachments, oldTask.Attachments);
                obj.Assignees = MergeList(obj.Assignees, oldTask.Assignees);
            }

            return base.Update(obj);
        }
    }
}
