/*
 * Builds search-index documents for scanned files. LoadAll opens one database access for the batch
 * and fetches the scans that need indexing for the given update method. For each scan with a
 * permission, it writes file metadata, relations, permission ids, the text of its comment MHT file
 * and a combined text into an IndexInfo; scans without a permission go to UpdateIndexFields.
 * Comment text is read from disk: the scan's comment depot id selects a depot path, the relative
 * comment path is joined onto it, and the MHT body is extracted if the file exists. Each scan has
 * its own catch and is followed by a pause.
 */
using Microsoft.Extensions.Logging;
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;
using PELDEBEX.ServerCluster.Common;
using PELDEBEX.ServerCluster.Database;
using PELDEBEX.ServerCluster.Depot;
using PELDEBEX.ServerCluster.Entity;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Property;
using PELDEBEX.ServerCluster.Scan;
using PELDEBEX.ServerCluster.Search;
using PELDEBEX.Utils.Common;
using PELDEBEX.Utils.Mail;
namespace PELDEBEX.ServerCluster.Index
{
    public class ScanIndexService : IndexService
    {
        private static readonly ILogger Logger = AppLogger.CreateLogger(MethodInfo.GetCurrentMethod()?.DeclaringType);
        private readonly IDepotService m_DepotService;
        private readonly IIndexFieldService m_ScanIndexFieldService;
        private readonly IPermissionDao m_PermissionDao;


        public ScanIndexService(IDepotService depotService, IPermissionDao permissionDao, IIndexFieldService scanIndexFieldService)
        {
            m_DepotService = depotService;
            m_PermissionDao = permissionDao;
            m_ScanIndexFieldService = scanIndexFieldService;
        }


        protected override ResultType Type { get => ResultType.ScanFile; }
        /// <summary>
        /// Uses a short-lived Access of its own, separate from the one LoadAll opens.
        /// </summary>
        protected override IList<Guid> GetAllRequireIndexIds()
        {
            using (Access access = Access.NewAccess(Constants.DEFAULT_CONNECTION))
            {
                return ScanOps.GetAllRequireIndexScanIdsQuery(access);
            }
        }
        public override IList<IndexInfo> LoadAll(DBIndexUpdateMethod indexUpdate)
        {
            // This one Access stays open across the whole loop, including the pause after each
            // scan.
            using (Access access = Access.NewAccess(Constants.DEFAULT_CONNECTION))
            {
                List<IndexInfo> indexInfos = new List<IndexInfo>();
                var scans = ScanOps.GetScansForIndex(access, indexUpdate);
                var indexFieldInfos = m_ScanIndexFieldService.GetIndexFieldInfos();
                foreach (var e in scans)
                {
                    try
                    {
                        IndexInfo info = new IndexInfo();
                        var permission = m_PermissionDao.GetPermission(ItemType.Scan, e.Id);
                        // Unlike the roster service, this treats a whitespace-only permission
                        // string as present; only a null or empty one skips the scan.
                        if (!string.IsNullOrEmpty(permission))
                        {
                            string relations = IndexUtils.GetRelations(ItemType.Scan, e.Id);
                            string allText = GetAllText(e);
                            // Keeps the leading dot, so "report.pdf" gives ".pdf"; a name without
                            // an extension gives an empty string.
                            string extensionName = Path.GetExtension(e.FileName);
                            string text = GetScanFileMHTContents(e);
                            info.Fields.Add(new IndexField(indexFieldInfos[IndexFieldNames.ID], e.Id));
                            info.Fields.Add(new IndexField(indexFieldInfos[IndexFieldNames.FILE_TYPE], e.ScanFileType));
                            info.Fields.Add(new IndexField(indexFieldInfos[IndexFieldNames.FILE_NAME], e.FileName));
                            info.Fields.Add(new IndexField(indexFieldInfos[IndexFieldNames.FILE_EXTENSION_NAME], extensionName));
                            info.Fields.Add(new IndexField(indexFieldInfos[IndexFieldNames.FILE_SIZE], e.FileSize));
                            // COMMENT carries the extracted MHT text, which is null when the scan
                            // has no readable comment file. GetAllText reads the same text again
                            // for ALL_TEXT.
                            info.Fields.Add(new IndexField(indexFieldInfos[IndexFieldNames.COMMENT], text));
                            info.Fields.Add(new IndexField(indexFieldInfos[IndexFieldNames.UPLOAD_TIME], e.TransferTime));
                            info.Fields.Add(new IndexField(indexFieldInfos["p_Relations"], relations));
                            info.Fields.Add(new IndexField(indexFieldInfos["p_PermissionIds"], permission));
                            info.Fields.Add(new IndexField(indexFieldInfos[IndexFieldNames.ALL_TEXT], allText));
                            indexInfos.Add(info);

                        }
                        else
                        {
                            this.UpdateIndexFields(e.Id);
                        }
                    }
                    catch (Exception ex)
                    {
                        Logger.LogError(ex, "LoadAll Error:");
                    }
                    // Runs after every scan, whether it was indexed, skipped or failed.
                    this.Sleep();
                }
                return indexInfos;
            }
        }
        /// <summary>
        /// Returns null in three cases: the scan has no comment depot (Guid.Empty), the depot id
        /// matches no known depot, or the file is not on disk. Any exception from path handling
        /// reaches LoadAll's per-scan catch.
        /// </summary>
        private string GetScanFileMHTContents(ScanIndex scanIndex)
        {
            Guid commentDepotId = scanIndex.CommentDepotId;
            if (commentDepotId != Guid.Empty)
            {
                string depotPath = GetDepotPath(commentDepotId);
                if (string.IsNullOrEmpty(depotPath))
                {
                    return null;
                }
                // The leading backslash is trimmed so Path.Combine does not treat the comment path
                // as rooted and drop the depot path. For example, "D:\depot" with "\scans\a.mht"
                // gives "D:\depot\scans\a.mht".
                string filePath = Path.Combine(depotPath, scanIndex.CommentPath.TrimStart(new char[]
                {
                    '\\'
                }));
                if (File.Exists(filePath))
                {
                    return MhtUtils.GetTextBodyFromMhtFile(filePath);
                }
            }
            return null;
        }
        /// <summary>
        /// Puts the file name on the first line and, when the comment file yields text, that text
        /// after it.
        /// </summary>
        private string GetAllText(ScanIndex e)
        {
            StringBuilder builder = new StringBuilder();
           
            builder.AppendLine(e.FileName);
            string comment = GetScanFileMHTContents(e);
            if (!string.IsNullOrEmpty(comment))
            {
                builder.AppendLine(comment);
            }
            return builder.ToString();
        }
        /// <summary>
        /// Opens a separate Access on each call, so calls made from inside LoadAll do not use the
        /// batch's Access.
        /// </summary>
        public override void UpdateIndexFields(Guid entityId)
        {
            using (Access access = Access.NewAccess(Constants.DEFAULT_CONNECTION))
            {
                ScanOps.UpdateIndexField(access, entityId);
            }
        }

        /// <summary>
        /// Falls back to an empty string for an unknown depot.
        /// </summary>
        private string GetDepotPath(Guid depotId)
        {
            // The depot list is fetched anew on each call and checked in order, and the first
            // depot with a matching id supplies its PrimaryPath.
            var depots = m_DepotService.ListDepots();
            foreach (var d in depots)
            {
                if (d.Id == depotId)
                    return d.PrimaryPath;
            }
            Logger.LogDebug("Depot can not found. depotId:{0}", depotId);
            return string.Empty;
        }
    }
}
