using System;
using System.Linq;
using PELDEBEX.ServerCluster.Client;
using PELDEBEX.ServerCluster.Entity;
using Spring.Transaction.Interceptor;

namespace PELDEBEX.ServerCluster.Client
{
    /// <summary>
    /// A category as a whole (CategoryLong), as the category sync adapters read and store it.
    /// </summary>
    public interface ICategoryService
    {
        CategoryLong Get(Guid id);

        CategoryLong Save(CategoryLong categoryLong, bool replicateMode);

        CategoryLong Update(CategoryLong categoryLong);

        void Delete(Guid id);
    }
}

namespace PELDEBEX.ServerCluster.Module
{
    /// <summary>
    /// Keeps a CategoryLong: the category row and the users it is shared to (SharedEntity rows of the category).
    /// </summary>
    public class CategoryLongService : Client.ICategoryService
    {
        private readonly ICategoryDao _categoryDao;
        private readonly Relation.ISharedEntityDao _sharedEntityDao;

        public CategoryLongService(ICategoryDao categoryDao, Relation.ISharedEntityDao sharedEntityDao)
        {
            _categoryDao = categoryDao;
            _sharedEntityDao = sharedEntityDao;
        }

        private IQueryable<Relation.SharedEntity> Shares(Guid id) =>
            _sharedEntityDao.GetQuery().Where(e => e.EntityType == Object.EntityType.Category && e.EntityId == id && !e.IsRemoved);

        /// <summary>The category's shares become those of the CategoryLong: missing users are added, users no longer listed removed.</summary>
        private void SaveShares(CategoryLong categoryLong)
        {
            var id = categoryLong.Category.Id;
            var users = categoryLong.SharedToUsers ?? new System.Collections.Generic.List<Guid>();
            var shares = Shares(id).ToList();
            foreach (var share in shares.Where(e => !users.Contains(e.UserId)))
            {
                _sharedEntityDao.Delete(share);
            }
            foreach (var userId in users.Where(u => shares.All(e => e.UserId != u)))
            {
                _sharedEntityDao.Save(new Relation.SharedEntity { EntityType = Object.EntityType.Category, EntityId = id, UserId = userId });
            }
        }

        /// <summary>An unknown or removed id gives a CategoryLong whose Category is null.</summary>
        [Transaction(ReadOnly = true)]
        public CategoryLong Get(Guid id)
        {
            var category = _categoryDao.Get(id);
            if (category == null || category.IsRemoved)
            {
                return new CategoryLong();
            }
            return new CategoryLong { Category = category, SharedToUsers = Shares(id).Select(e => e.UserId).ToList() };
        }

        [Transaction(System.Data.IsolationLevel.RepeatableRead)]
        public CategoryLong Save(CategoryLong categoryLong, bool replicateMode)
        {
            var category = new Category
            {
                Name = categoryLong.Category.Name, Comment = categoryLong.Category.Comment, Path = categoryLong.Category.Path,
                ParentId = categoryLong.Category.ParentId, OwnerId = categoryLong.Category.OwnerId,
                CreatedBy = categoryLong.Category.CreatedBy, ModifiedBy = categoryLong.Category.ModifiedBy,
                // To be indexed: the indexer asks for Add and Update (a new Category says KeepModifiedDate).
                IndexUpdate = Object.DBIndexUpdateMethod.Add
            };
            // A category made without a path (the Outlook sync's) takes its parent's path and its name, as the WordPress sync's do ("\Name").
            category.Path = category.Path ?? (_categoryDao.Get(category.ParentId)?.Path?.TrimEnd('\\') ?? "") + "\\" + category.Name;
            categoryLong.Category.Id = _categoryDao.Save(category).Id;
            SaveShares(categoryLong);
            return categoryLong;
        }

        /// <summary>The stored category takes the CategoryLong's fields.</summary>
        [Transaction(System.Data.IsolationLevel.RepeatableRead)]
        public CategoryLong Update(CategoryLong categoryLong)
        {
            var category = _categoryDao.Get(categoryLong.Category.Id);
            category.Name = categoryLong.Category.Name;
            category.Comment = categoryLong.Category.Comment;
            category.Path = categoryLong.Category.Path;
            category.ParentId = categoryLong.Category.ParentId;
            // Who last changed it, where the caller names them (a sync names the users it pairs).
            category.ModifiedBy = categoryLong.Category.ModifiedBy == Guid.Empty ? category.ModifiedBy : categoryLong.Category.ModifiedBy;
            _categoryDao.Update(category);
            SaveShares(categoryLong);
            return categoryLong;
        }

        [Transaction]
        public void Delete(Guid id)
        {
            _categoryDao.Delete(id);
        }
    }
}
