/*
 * Turns bulk email send records into search index documents, one document per record that has a
 * non-empty permission string. LoadAll gets the records matching the update method from the
 * injected operations object and takes the field definitions from the injected field service. It
 * then builds each document's fields by name from both. A record without a permission gets no
 * document and is passed to UpdateIndexFields instead. A failure on one record is logged and that
 * record is skipped. The base class Sleep runs after every record. GetAllRequireIndexIds does not
 * use the injected object; it calls a static BulkEmailSentOps method on a tenant database access.
 */
using System;
using System.Collections.Generic;
using System.Text;
using PELDEBEX.ServerCluster.Database;
using PELDEBEX.ServerCluster.Email;
using PELDEBEX.Utils.Common;
using Microsoft.Extensions.Logging;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Search;

namespace PELDEBEX.ServerCluster.Index
{
    public class BulkEmailIndexService : IndexService
    {
        readonly IBulkEmailSentOps _emailSentOps;
        readonly IPermissionDao _permissionDao;

        /// <summary>
        /// Inside a static field initializer, GetCurrentMethod returns the type's static
        /// constructor, so DeclaringType is this class and the logger is named after it.
        /// </summary>
        static readonly ILogger _logger = AppLogger.CreateLogger(System.Reflection.MethodInfo.GetCurrentMethod()?.DeclaringType);
        private readonly IIndexFieldService _bulkEmailIndexFieldService;


        public BulkEmailIndexService(IBulkEmailSentOps bulkEmailSentOps, IPermissionDao permissionDao, IIndexFieldService bulkEmailIndexFieldService)
        {
            _emailSentOps = bulkEmailSentOps;
            _permissionDao = permissionDao;
            _bulkEmailIndexFieldService = bulkEmailIndexFieldService;
          
        }
        protected override ResultType Type => ResultType.List_BulkEmail;

        /// <summary>
        /// The tenant access is disposed as soon as the id list is returned.
        /// </summary>
        protected override IList<Guid> GetAllRequireIndexIds()
        {
            using (var access = Access.NewAccess(DatabaseNames.Tenant))
                return BulkEmailSentOps.GetAllRequireBulkEmailSentIds(access);
        }

        public override IList<IndexInfo> LoadAll(DBIndexUpdateMethod indexUpdate)
        {
            var indexInfos = new List<IndexInfo>();

            var indexs = _emailSentOps.GetBulkEmailSentsForIndex(indexUpdate);
            var fieldInfos = _bulkEmailIndexFieldService.GetIndexFieldInfos();
            foreach (var emailSent in indexs)
            {
                try
                {
                    // The IndexInfo is created before the permission check but is added to the
                    // result only when a permission exists.
                    var indexInfo = new IndexInfo();
                    var permission = _permissionDao.GetPermission(emailSent);
                    // With a null or empty permission, no document is produced for the record;
                    // instead, the record is handed to UpdateIndexFields.
                    if (!string.IsNullOrEmpty(permission))
                    {
                        var visibleAreaStr = CalcVisibleArea(emailSent);
                        var figures = CalcFigures(emailSent);

                        // If a name is missing from the field table, this throws
                        // KeyNotFoundException. The catch below logs it, and the record is
                        // skipped.
                        indexInfo.Fields.Add(new IndexField(fieldInfos[IndexFields.Id], emailSent.Id));
                        indexInfo.Fields.Add(new IndexField(fieldInfos[IndexFields.BulkEmailLabel], emailSent.BulkEmailLabel));
                        // Uses the current culture's ToLower. A null label yields a null value for
                        // this field rather than an exception.
                        indexInfo.Fields.Add(new IndexField(fieldInfos[IndexFields.SubjectSort], emailSent.BulkEmailLabel?.ToLower()));
                        indexInfo.Fields.Add(new IndexField(fieldInfos[IndexFields.BulkEmailEntityType], emailSent.BulkEmailEntityType));
                        indexInfo.Fields.Add(new IndexField(fieldInfos[IndexFields.BulkEmailEntityId], emailSent.BulkEmailEntityId));
                        indexInfo.Fields.Add(new IndexField(fieldInfos[IndexFields.EntityType], emailSent.EntityType));
                        indexInfo.Fields.Add(new IndexField(fieldInfos[IndexFields.EntityId], emailSent.EntityId));
                        indexInfo.Fields.Add(new IndexField(fieldInfos[IndexFields.IsSendOut], emailSent.IsSendOut));
                        indexInfo.Fields.Add(new IndexField(fieldInfos[IndexFields.IsRead], emailSent.IsRead));
                        indexInfo.Fields.Add(new IndexField(fieldInfos[IndexFields.IsReply], emailSent.IsReply));
                        indexInfo.Fields.Add(new IndexField(fieldInfos[IndexFields.Timestamp], emailSent.Timestamp));
                        indexInfo.Fields.Add(new IndexField(fieldInfos[IndexFields.EmailId], emailSent.EmailId));
                        // SearchText receives the label followed by a line terminator.
                        indexInfo.Fields.Add(new IndexField(fieldInfos[IndexFields.SearchText], visibleAreaStr));
                        // Figures receives two lines of "type  id". For example, entity type Group
                        // with id 5 gives "Group  5" as the first line.
                        indexInfo.Fields.Add(new IndexField(fieldInfos[IndexFields.Figures], figures));
                        indexInfo.Fields.Add(new IndexField(fieldInfos[IndexFields.Permission], permission));

                        indexInfos.Add(indexInfo);
                    }
                    else
                    {
                        UpdateIndexFields(emailSent.Id);
                    }
                }
                catch (Exception ex)
                {
                    // The loop continues after a failure. A record that throws gets neither a
                    // document nor an UpdateIndexFields call in this run, unless the throw came
                    // from that call itself.
                    _logger.LogError(ex, "load bulk sent failed for index");
                }
                // Sleep runs after every record, including records that were skipped or failed.
                Sleep();
            }
            return indexInfos;
        }
        /// <summary>
        /// AppendLine with a null label appends only the line terminator, so the result is never
        /// null.
        /// </summary>
        private string CalcVisibleArea(BulkEmailSentIndex emailSent)
        {
            var sb = new StringBuilder();
            sb.AppendLine(emailSent.BulkEmailLabel);
            return sb.ToString();
        }

        /// <summary>
        /// A null value formats as an empty string, so a record with no ids still yields two lines,
        /// such as "Group  " followed by "  ".
        /// </summary>
        private string CalcFigures(BulkEmailSentIndex emailSent)
        {
            var sb = new StringBuilder();
            sb.AppendLine(string.Format("{0}  {1}", emailSent.BulkEmailEntityType, emailSent.BulkEmailEntityId));
            sb.AppendLine(string.Format("{0}  {1}", emailSent.EntityType, emailSent.EntityId));
            return sb.ToString();
        }

        /// <summary>
        /// Delegates entirely to the injected operations object with the same id.
        /// </summary>
        public override void UpdateIndexFields(Guid id)
        {
            _emailSentOps.UpdateIndexField(id);
        }
    }
}
