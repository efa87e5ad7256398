/*
 * Four thin subclasses of the generic CacheService, one per entity type, each keyed by Guid and
 * holding that type's Outlook header pair. They add no members and only fix the type arguments and
 * the name given to the base constructor.
 */
using System;
using Microsoft.Extensions.Logging;

namespace PELDEBEX.Client.Outlook.Sync
{
    // The caches of each entity type's id pairs, which the pair repositories read.

    public class OutlookSyncCalendarCacheService : CacheService<Guid, OutlookSyncCalendarHeaderPair>
    {
        /// <summary>
        /// nameof yields the class name as a compile-time string, so renaming the class also
        /// changes the name passed to the base.
        /// </summary>
        public OutlookSyncCalendarCacheService(ILoggerFactory loggerFactory) : base(loggerFactory, nameof(OutlookSyncCalendarCacheService)) { }
    }

    public class OutlookSyncCategoryCacheService : CacheService<Guid, OutlookSyncCategoryHeaderPair>
    {
        public OutlookSyncCategoryCacheService(ILoggerFactory loggerFactory) : base(loggerFactory, nameof(OutlookSyncCategoryCacheService)) { }
    }

    public class OutlookSyncContactCacheService : CacheService<Guid, OutlookSyncContactHeaderPair>
    {
        public OutlookSyncContactCacheService(ILoggerFactory loggerFactory) : base(loggerFactory, nameof(OutlookSyncContactCacheService)) { }
    }

    public class OutlookSyncEmailCacheService : CacheService<Guid, OutlookSyncEmailHeaderPair>
    {
        public OutlookSyncEmailCacheService(ILoggerFactory loggerFactory) : base(loggerFactory, nameof(OutlookSyncEmailCacheService)) { }
    }
}
