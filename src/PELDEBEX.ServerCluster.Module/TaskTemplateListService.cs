/*
 * Manages task template lists and keeps each list's ordered TaskTemplateIds in step with its
 * TaskTemplates collection. Reads fill TaskTemplates from the template DAO. Writes first persist
 * each template, then rebuild TaskTemplateIds from the saved ids in collection order, then persist
 * the list and reload it through Get. Update and Delete evict loaded entities from the session
 * before changing anything and delete templates the list no longer references. Reads run in
 * read-only transactions and writes in repeatable-read ones.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using PELDEBEX.ServerCluster.Object;
using Spring.Transaction.Interceptor;
using Object = System.Object;

namespace PELDEBEX.ServerCluster.Module
{
    public class TaskTemplateListService : ObjectService<TaskTemplateList>, ITaskTemplateListService
    {
        private readonly ITaskTemplateListDao _taskTemplateListDao;
        private readonly ITaskTemplateDao _taskTemplateDao;
        
        public TaskTemplateListService(ITaskTemplateListDao taskTemplateListDao, ITaskTemplateDao taskTemplateDao) :
            base(taskTemplateListDao)
        {
            _taskTemplateListDao = taskTemplateListDao;
            _taskTemplateDao = taskTemplateDao;
        }

        [Transaction(ReadOnly = true)]
        public IList<TaskTemplateListListView> LoadAllListView()
        {
            // The projection and the OrderIndex sort are part of the query, so only the three view
            // fields are read and no templates are loaded.
            return _taskTemplateListDao.GetQuery<TaskTemplateList>().Select(m => new TaskTemplateListListView
            {
                Id = m.Id,
                Name = m.Name,
                OrderIndex = m.OrderIndex
            }).OrderBy(m => m.OrderIndex).ToList();
        }

        [Transaction(ReadOnly = true)]
        public override IList<TaskTemplateList> LoadAll()
        {
            var taskTemplateList = base.LoadAll();

            // Build a dictionary (or hash table) mapping each task template ID to the object
            // NOTE: This method is used instead of _taskTemplateDao.Get(id) in a loop to avoid the "N+1" problem when NHibernate attempts to get the task templates
            var taskTemplateIds = new List<Guid>();
            // Collects the ids of every list into one list so that a single query can fetch all
            // templates; an id shared by two lists appears twice, which the Contains filter
            // tolerates.
            foreach (var taskTemplates in taskTemplateList)
            {
                foreach (var taskTemplateId in taskTemplates.TaskTemplateIds)
                {
                    taskTemplateIds.Add(taskTemplateId);
                }
            }
            var taskTemplateMap = _taskTemplateDao.GetQuery<TaskTemplate>()
                .Where(m => taskTemplateIds.Contains(m.Id))
                .ToDictionary(m => m.Id, m => m);

            // For each task template ID, retrieve its corresponding object from the hash table
            foreach (var taskTemplates in taskTemplateList)
            {
                // Walking the ids rather than the fetched templates makes each TaskTemplates
                // collection follow TaskTemplateIds order.
                foreach (var taskTemplateId in taskTemplates.TaskTemplateIds)
                {
                    TaskTemplate taskTemplate;
                    // An id with no stored template leaves taskTemplate null and is skipped, so
                    // TaskTemplates can be shorter than TaskTemplateIds.
                    taskTemplateMap.TryGetValue(taskTemplateId, out taskTemplate);
                    if (taskTemplate != null)
                    {
                        taskTemplates.TaskTemplates.Add(taskTemplate);
                    }
                }
            }

            return taskTemplateList;
        }

        [Transaction(ReadOnly = true)]
        public override TaskTemplateList Get(Guid id)
        {
            var taskTemplateList = base.Get(id);
            if (taskTemplateList == null)
            {
                return null;
            }
            // The Contains query returns templates in database order, so they are sorted back
            // into TaskTemplateIds order here.
            var orderedIds = taskTemplateList.TaskTemplateIds.ToList();
            // The first ToList ends the query, so the sort runs in memory. For example, ids [B, A,
            // C] fetched as A, B, C get indexes 1, 0, 2 and come back as B, A, C.
            taskTemplateList.TaskTemplates = _taskTemplateDao.GetQuery<TaskTemplate>().Where(m => taskTemplateList.TaskTemplateIds.Contains(m.Id)).ToList()
                .OrderBy(m => orderedIds.IndexOf(m.Id)).ToList();
            return taskTemplateList;
        }

        [Transaction(IsolationLevel = IsolationLevel.RepeatableRead)]
        public override TaskTemplateList Save(TaskTemplateList taskTemplateList)
        {
            // The ids are rebuilt from the saved templates, so an empty TaskTemplates yields a
            // list with no ids.
            taskTemplateList.TaskTemplateIds.Clear();
            foreach (var taskTemplate in taskTemplateList.TaskTemplates)
            {
                var savedTaskTemplate = _taskTemplateDao.Save(taskTemplate);
                taskTemplateList.TaskTemplateIds.Add(savedTaskTemplate.Id);
            }

            var result = base.Save(taskTemplateList);
            // Reloading through Get returns the list with TaskTemplates refetched in stored order.
            return Get(result.Id);
        }

        [Transaction(IsolationLevel = IsolationLevel.RepeatableRead)]
        public override TaskTemplateList Update(TaskTemplateList taskTemplateList)
        {
            // Assumes the list already exists; its ids are the baseline for working out which
            // templates are new, kept or deleted.
            var originalTaskTemplateList = Get(taskTemplateList.Id);

            // Evicting the loaded list and templates stops the session from holding a second
            // instance with the same ids as the incoming objects passed to Update below.
            _taskTemplateListDao.Evict(originalTaskTemplateList);
            foreach (var taskTemplate in originalTaskTemplateList.TaskTemplates)
            {
                _taskTemplateDao.Evict(taskTemplate);
            }

            // For example, stored ids [A, B] and incoming templates [B, C] give new [C], existing
            // [B] and deletions [A].
            var newTaskTemplates = taskTemplateList.TaskTemplates.Where(m => !originalTaskTemplateList.TaskTemplateIds.Contains(m.Id)).ToList();
            var existingTaskTemplates = taskTemplateList.TaskTemplates.Where(m => originalTaskTemplateList.TaskTemplateIds.Contains(m.Id)).ToList();
            var taskTemplatesToDelete = originalTaskTemplateList.TaskTemplateIds.Where(m => taskTemplateList.TaskTemplates.All(n => m != n.Id)).ToList();

            // Remove all old associations
            taskTemplateList.TaskTemplateIds.Clear();

            // Delete old unused objects
            foreach (var taskTemplateId in taskTemplatesToDelete)
            {
                _taskTemplateDao.Delete(taskTemplateId);
            }

            // Update current objects and create new ones (and add back associations in list order)
            foreach (var taskTemplate in taskTemplateList.TaskTemplates)
            {
                // The test runs against the lists built from the same incoming collection, so each
                // template falls into exactly one branch.
                if (existingTaskTemplates.Contains(taskTemplate))
                {
                    taskTemplateList.TaskTemplateIds.Add(_taskTemplateDao.Update(taskTemplate).Id);
                }
                else
                {
                    taskTemplateList.TaskTemplateIds.Add(_taskTemplateDao.Save(taskTemplate).Id);
                }
            }

            // Finally, update current listing
            try
            {
                var result = base.Update(taskTemplateList);
                return Get(result.Id);
            }
            catch(System.Exception ex)
            {
                // The exception is rethrown after logging so that the transaction still sees the
                // failure.
                System.Console.WriteLine(ex);
                throw;
            }
        }

        [Transaction(IsolationLevel = IsolationLevel.RepeatableRead)]
        public override void Delete(Guid id)
        {
            // Get populates TaskTemplateIds, which the loop below needs. It runs before the
            // eviction so the later deletes act on fresh state.
            var taskTemplateList = Get(id);
            _taskTemplateListDao.Evict(taskTemplateList);
            if (taskTemplateList == null)
            {
                return;
            }

            // Delete all task templates
            foreach (var taskTemplateId in taskTemplateList.TaskTemplateIds)
            {
                // Templates are deleted before the list that references them.
                _taskTemplateDao.Delete(taskTemplateId);
            }            
            base.Delete(id);
        }

        [Transaction(IsolationLevel = IsolationLevel.RepeatableRead)]
        public override void Delete(TaskTemplateList taskTemplateList)
        {
            // Routes through Delete(Guid) in this class, which also deletes the task templates.
            Delete(taskTemplateList.Id);
        }
    }
}
