using System;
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
    /// Keeps a CategoryLong: the category row.
    /// </summary>
    public class CategoryLongService : Client.ICategoryService
    {
        private readonly ICategoryDao _categoryDao;

        public CategoryLongService(ICategoryDao categoryDao)
        {
            _categoryDao = categoryDao;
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
            return new CategoryLong { Category = category };
        }

        [Transaction(System.Data.IsolationLevel.RepeatableRead)]
        public CategoryLong Save(CategoryLong categoryLong, bool replicateMode)
        {
            var category = new Category
            {
                Name = categoryLong.Category.Name, Comment = categoryLong.Category.Comment, Path = categoryLong.Category.Path,
                ParentId = categoryLong.Category.ParentId, OwnerId = categoryLong.Category.OwnerId
            };
            categoryLong.Category.Id = _categoryDao.Save(category).Id;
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
            _categoryDao.Update(category);
            return categoryLong;
        }

        [Transaction]
        public void Delete(Guid id)
        {
            _categoryDao.Delete(id);
        }
    }
}
