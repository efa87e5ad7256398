/*
 * Declares category-tree lookups by Guid: the root id, a category's parent id, and a category's
 * name.
 */
using System;

namespace PELDEBEX.Client.Outlook.Sync
{
    public interface ICategoryService
    {
        Guid GetRootCategoryId();
        Guid GetParentCategoryId(Guid categoryId);
        string GetCategoryName(Guid categoryId);
    }
}
