/*
 * Links a set of categories to one entity by adding a CategoryOf relation from each category to it
 * in EntityRelationDB, skipping relations that already exist. Errors are logged, not thrown.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using Microsoft.Extensions.Logging;
using PELDEBEX.Client.Access.Cache.Shared;
using PELDEBEX.Client.Framework.Business;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.Client.Outlook.Sync
{
    public static class CategoryUtils
    {
        private static readonly ILogger _logger;

        static CategoryUtils()
        {
            // The logger is named after the declaring type of this static constructor, which is
            // CategoryUtils.
            _logger = AppLogger.CreateLogger(MethodBase.GetCurrentMethod()?.DeclaringType);
        }

        public static void LinkCategory(IList<Guid> categories, EntityType entityType, Guid entityId)
        {
            // The try wraps the whole loop, so an exception on one category stops the remaining
            // ones from being linked, and the caller never sees it.
            try
            {
                if (categories == null || categories.Count == 0)
                    return;

                foreach (var categoryId in categories)
                {
                    var item = new EntityRelationItem(EntityType.Category, categoryId, entityType, entityId,
                        EntityRelationType.CategoryOf);

                    if (!EntityRelationDB.Contains(item))
                        EntityRelationDB.Insert(LogConst.CategoryUtilsLinkCategoryRelation, item);
                }
            }
            catch (Exception ex)
            {
                _logger.LogError(ex, LogConst.CategoryUtilsLinkCategoryFailed);
            }
        }
    }
}
