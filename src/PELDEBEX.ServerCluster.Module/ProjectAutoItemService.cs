/*
 * Keeps auto items and their links to project types in step. Save and Update reject any item whose
 * meta types are not all among the project types, persist it through the base service, then write
 * one link row per type. Update also deletes links to dropped types, and Delete removes links
 * before the item.
 */
namespace PELDEBEX.ServerCluster.Module
{
    using System;
    using System.Linq;

    using PELDEBEX.ServerCluster.Object;
    using PELDEBEX.ServerCluster.Extension;

    public class ProjectAutoItemService : ObjectService<ProjectAutoItem>,
                                          IProjectAutoItemService
    {
        /// <summary>
        /// Stores the item-to-type link rows that Save, Update and Delete keep in step with
        /// MetaTypes.
        /// </summary>
        private readonly IProjectAutoItemToTypeDao _projectAutoItemToTypeDao;
        private readonly IProjectTypeDao _projectTypeDao;

        public ProjectAutoItemService(IProjectAutoItemDao  projectAutoItemDao,
                                      IProjectAutoItemToTypeDao projectAutoItemToTypeDao,
                                      IProjectTypeDao projectTypeDao)
            : base(projectAutoItemDao)
        {
            this._projectAutoItemToTypeDao = projectAutoItemToTypeDao;
            this._projectTypeDao = projectTypeDao;
        }

        public override ProjectAutoItem Save(ProjectAutoItem obj)
        {
            if (obj == null)
            {
                throw new ArgumentNullException("obj");
            }

            // Project types become MetaType values so Except below can compare them with the
            // item's types, using MetaType's own equality.
            var projectTypes = _projectTypeDao.LoadAll().Select(m => new MetaType
                {
                    Id = m.Id,
                    Name = m.Name
                }).ToList();
            
                var invalidTypes = obj.MetaTypes.Except(projectTypes).ToList();
                if (invalidTypes.Count > 0)
                {
                    // An unknown type makes Save return null without saving anything, so callers
                    // must check for null.
                    return null;
                }
            
            
            ProjectAutoItem objSave = base.Save(obj);

            // Only the first type's Id is checked against Guid.Empty before link rows are written
            // for every type.
            if(objSave.MetaTypes.Count > 0 && objSave.MetaTypes[0].Id != Guid.Empty)
            {
                foreach (var metaType in objSave.MetaTypes)
                {
                    var projectAutoItemToType = new ProjectAutoItemToType()
                    {
                        AutoItemId = objSave.Id,
                        TypeId = metaType.Id
                    };

                    _projectAutoItemToTypeDao.Save(projectAutoItemToType);
                }
            }

            return objSave;
        }

        public override ProjectAutoItem Update(ProjectAutoItem obj)
        {
            if (obj == null)
            {
                throw new ArgumentNullException("obj");
            }

            var projectTypes = _projectTypeDao.LoadAll().Select(m => new MetaType
            {
                Id = m.Id,
                Name = m.Name
            }).ToList();

            {
                var invalidTypes = obj.MetaTypes.Except(projectTypes).ToList();
                if (invalidTypes.Count > 0)
                {
                    // As in Save, a rejected type list returns null and leaves the item and its
                    // links unchanged.
                    return null;
                }
            }

            ProjectAutoItem objUpdate = base.Update(obj);

            // Existing links are read once, before any delete or insert, and both loops compare
            // against this list.
            var projectAutoItemToTypes = _projectAutoItemToTypeDao.GetQuery().Where(e => e.AutoItemId == obj.Id).ToList();

            // Example: links to A and B, new types B and C; A's link is deleted, B's kept, C's
            // added below.
            foreach (var projectAutoItemToType in projectAutoItemToTypes)
            {
                if (objUpdate.MetaTypes.All(e => e.Id != projectAutoItemToType.TypeId))
                {
                    _projectAutoItemToTypeDao.Delete(projectAutoItemToType.Id);
                }
            }

            foreach (var metaType in objUpdate.MetaTypes)
            {
                if (projectAutoItemToTypes.All(e => e.TypeId != metaType.Id))
                {
                    var projectAutoItemToType = new ProjectAutoItemToType()
                    {
                        AutoItemId = objUpdate.Id,
                        TypeId = metaType.Id
                    };

                    _projectAutoItemToTypeDao.Save(projectAutoItemToType);
                }
            }

            return objUpdate;
        }

        public override void Delete(ProjectAutoItem obj)
        {
            if (obj == null)
            {
                throw new ArgumentNullException("obj");
            }

            foreach (var metaType in obj.MetaTypes)
            {
                // Only links matching both this item and a type listed on obj are removed.
                foreach (var projectAutoItemToType in _projectAutoItemToTypeDao.GetQuery().Where(e => e.TypeId == metaType.Id && e.AutoItemId == obj.Id))
                {
                    _projectAutoItemToTypeDao.Delete(projectAutoItemToType);
                }
            }
            
            // Link rows for the item are removed first, before the item itself.
            base.Delete(obj);
        }
    }
}
