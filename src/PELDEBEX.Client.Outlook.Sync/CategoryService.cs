/*
 * Forwards category lookups to the static CategoryDB: the root category id, the parent id of a
 * given category, and a category's name. It adds no checks or caching of its own.
 */
using System;
using PELDEBEX.Client.Access.Cache.Shared;

namespace PELDEBEX.Client.Outlook.Sync
{
    public class CategoryService : ICategoryService
    {
        public Guid GetRootCategoryId()
        {
            return CategoryDB.GetRootCategoryId();
        }

        public Guid GetParentCategoryId(Guid categoryId)
        {
            return CategoryDB.GetParentId(categoryId);
        }

        public string GetCategoryName(Guid categoryId)
        {
            return CategoryDB.GetCategoryName(categoryId);
        }
    }
}
