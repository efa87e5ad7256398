/*
 * Exposes the Outlook categories of a profile through a pooled Redemption session. Each public
 * method borrows a session from the cache and reads its Categories collection. In nested finally
 * blocks it releases the collection first and then returns the session. There is no direct lookup
 * by id, so Get, Update and Delete scan the collection and compare CategoryID. Save and Update
 * write the name, color and a fresh LastTimeUsed through the private Update helper. They then call
 * Get, which borrows another session while the first is still held, to return the stored state.
 */
namespace PELDEBEX.Utils.Redemption.Category;

using System;
using System.Collections.Generic;
using global::Redemption;
using PELDEBEX.Client.Outlook;
using PELDEBEX.Client.Outlook.Model;
using PELDEBEX.Utils.Redemption;
/// <summary>
/// 1.只读的目录一览存储，不返回实体回去；
/// 2.更新和删除需要存储，通过RDOCategory的子保存及删除方法实现。
/// </summary>
public class RedemptionCategoryService : IRedemptionCategoryService, IEntityService<OutlookCategory, OutlookCategoryHeader>
{
    private readonly ISessionCache _sessionCache;
    /// <summary>
    /// Fallback LastModified for categories whose LastTimeUsed lies in the future, which is read as
    /// never set; unlike real values it is not converted to UTC.
    /// </summary>
    private readonly DateTime lastTimeUsedNeverSetTime;
    public RedemptionCategoryService(ISessionCache sessionCache)
    {
        lastTimeUsedNeverSetTime = new DateTime(2010, 1, 1); //时间必须设定在2010/1/1之后(方法LastTimeUsedNeverSet的时间)
        _sessionCache = sessionCache;
    }

    /// <summary>
    /// storeId and folderId are not used; the header Ids and FolderId are built with empty strings.
    /// </summary>
    public (IList<OutlookCategoryHeader>, bool, DateTime) LoadAllHeader(string profile, string storeId, string folderId, DateTime modifiedAfter)
    {
        IList<OutlookCategoryHeader> items = new List<OutlookCategoryHeader>();
        var session = _sessionCache.GetRDOSession(profile);
        try
        {
            var cs = session.Categories;
            try
            {
                foreach (RDOCategory category in cs)
                {
                    // A LastTimeUsed later than the local clock counts as unset. For example, a
                    // value a year ahead yields 1 Jan 2010, while a past value is converted from
                    // local time to UTC.
                    var modified = category.LastTimeUsed > DateTime.Now ? lastTimeUsedNeverSetTime : category.LastTimeUsed.ToUniversalTime();
                    var item = new OutlookCategoryHeader
                    {
                        IsDeleted = false,
                        Id = new OutlookEntryId("", category.CategoryID),
                        FolderId = "",
                        LastModified = modified,
                        Name = category.Name
                    };
                    items.Add(item);
                }
                // The whole collection is returned on every call with no filter on modifiedAfter:
                // the flag is true and the third value is modifiedAfter unchanged.
                return (items, true, modifiedAfter);
            }
            finally
            {
                // Releases the collection before the outer finally returns the session to the
                // cache, on success and on exception alike.
                RDOObjectUtils.ReleaseComObject(cs);
            }
        }
        finally
        {
            _sessionCache.ReturnRDOSession(profile, session);
        }
    }

    public OutlookCategory? Get(string profile, string storeId, string entryId)
    {
        var session = _sessionCache.GetRDOSession(profile);
        try
        {
            var cs = session.Categories;
            RDOCategory? entity = null;
            try
            {
                foreach (RDOCategory item in cs)
                {
                    if (item.CategoryID == entryId)
                    {
                        entity = item;
                        break; //通过EntryID取单个目录，但是没有该方法，仅遍历查找
                    }
                }
                // An unknown id returns null rather than throwing.
                if (entity == null) return null;
                return ToModel(entity); //readonly
            }
            finally
            {
                RDOObjectUtils.ReleaseComObject(cs);
            }
        }
        finally
        {
            _sessionCache.ReturnRDOSession(profile, session);
        }
    }

    public OutlookCategory? Save(string profile, string storeId, string folderId, OutlookCategory entity)
    {
        var session = _sessionCache.GetRDOSession(profile);
        try
        {
            var cs = session.Categories;
            try
            {
                // Add already takes the name and color. The helper then sets them again and stamps
                // LastTimeUsed, so the new category does not carry the future "unset" value.
                var eEntry = cs.Add(entity.Name, entity.Color);
                eEntry = Update(entity, eEntry);
                return Get(profile, storeId, eEntry.CategoryID); //要刷新session再获取，否则受session缓存限制无法取到最新entity值
            }
            finally
            {
                RDOObjectUtils.ReleaseComObject(cs);
            }
        }
        finally
        {
            _sessionCache.ReturnRDOSession(profile, session);
        }
    }

    public OutlookCategory? Update(string profile, OutlookCategory entity)//store无用
    {
        var session = _sessionCache.GetRDOSession(profile);
        try
        {
            var cs = session.Categories;
            try
            {
                RDOCategory? rDOCategory = null;
                foreach (RDOCategory cg in cs)
                {
                    if (cg.CategoryID == entity.Id.EntryId)
                    {
                        rDOCategory = cg; break;
                    }
                }
                // Unlike Get, a missing id is an error here, reported as an ArgumentException with
                // the Id text.
                if (rDOCategory == null)
                    throw new ArgumentException($"{entity.Id} does not exist.");
                rDOCategory = Update(entity, rDOCategory);
                return Get(profile, entity.Id.StoreId, rDOCategory.CategoryID); //要刷新session再获取，否则受session缓存限制无法取到最新entity值，时好时坏
            }
            finally
            {
                RDOObjectUtils.ReleaseComObject(cs);
            }
        }
        finally
        {
            _sessionCache.ReturnRDOSession(profile, session);
        }
    }

    public void Delete(string profile, string storeId, string entryId)
    {
        var session = _sessionCache.GetRDOSession(profile);
        try
        {
            var cs = session.Categories;
            try
            {
                RDOCategory? entity = null;
                foreach (RDOCategory item in cs)
                {
                    if (item.CategoryID == entryId)
                    {
                        entity = item; break;
                    }
                }

                // An unknown id does nothing. A found item is released here because the finally
                // only releases the collection.
                if (entity != null)
                {
                    entity.Delete();
                    RDOObjectUtils.ReleaseComObject(entity);
                }
                return;
            }
            finally
            {
                RDOObjectUtils.ReleaseComObject(cs);
            }
        }
        finally
        {
            _sessionCache.ReturnRDOSession(profile, session);
        }
    }

    /// <summary>
    /// 更新或创建后删除时统一将数据集转为Outlook目录类型，便于上层统一处理
    /// </summary>
    private OutlookCategory? ToModel(RDOCategory item)
    {
        // A null input gives null. LastModified follows the same future-date rule as
        // LoadAllHeader.
        return item == null ? null : new OutlookCategory
        {
            Id = new OutlookEntryId("", item.CategoryID), //为了粗粒度同步，自己构建Id，便于上层统一处理
            FolderId = "",
            LastModified = item.LastTimeUsed > DateTime.Now ? lastTimeUsedNeverSetTime : item.LastTimeUsed.ToUniversalTime(),
            IsDeleted = false,
            Name = item.Name,
            Color = ToDataColor(item.Color)
        };
    }
    /// <summary>
    /// 自动填充实体属性到目录属性，无论目录是新建还是者修改，重新查找再附值，
    /// 也有用Add方法传入属性参数，共有三个属性，其实传入已有目录的属性参数是编辑功能，无新意；
    /// </summary>
    private RDOCategory Update(OutlookCategory? entity, RDOCategory rds)
    {
        // A null entity leaves the category untouched and returns it as is.
        if (entity == null) return rds;
        rds.Name = entity.Name;
        rds.Color = ToRDOColor(entity.Color);
        // Stamping the local current time keeps LastTimeUsed no later than the clock. Later reads
        // therefore report it as a real UTC time rather than the 2010 fallback.
        rds.LastTimeUsed = DateTime.Now;
        return rds;
    }
    private OutlookCategoryColor ToDataColor(rdoCategoryColor color)
    {
        // No mapping is done; the value is returned as is and relies on the two color types
        // converting without a cast.
        return color;
    }
    private rdoCategoryColor ToRDOColor(OutlookCategoryColor color)
    {
        return color;
    }
}
