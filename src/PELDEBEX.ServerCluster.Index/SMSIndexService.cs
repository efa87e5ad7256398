/*
 * Turns a batch of SMS records that are waiting to be indexed into IndexInfo documents. LoadAll
 * maps the update method to an IndexStatus and fetches up to 100 SMSMain rows with that status. It
 * then loads the linked contacts, companies and message details for those ids in three set-based
 * queries, so the work for each record runs in memory. Each record's permission string is fetched
 * first. If it is non-empty, the record becomes a document whose field definitions come from the
 * injected field service; if not, UpdateIndexFields is called instead. A failure in one record is
 * logged, and the rest of the batch still runs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using Microsoft.Extensions.Logging;
using PELDEBEX.ServerCluster.Entity;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Search;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Index
{
    public class SMSIndexService : IndexService<ISMSMainDao, SMSMainIndex, SMSMainIndexHistory>
    {
        private static readonly ILogger Logger = AppLogger.CreateLogger(MethodBase.GetCurrentMethod()?.DeclaringType);

        private readonly IPermissionDao m_permissionDao;
        private readonly ISMSToContactDao m_smsToContactDao;
        private readonly ISMSToCompanyDao m_smsToCompanyDao;
        private readonly IIndexFieldService m_smsIndexFieldService;
        private readonly ISMSDetailDao m_smsDetailDao;

        public SMSIndexService(ISMSMainDao smsMainDao, IIndexDao indexDao, IIndexDao indexHistoryDao, IPermissionDao permissionDao, ISMSToContactDao smsToContactDao, ISMSToCompanyDao smsToCompanyDao, IIndexFieldService smsIndexFieldService, ISMSDetailDao smsDetailDao) :
            base(smsMainDao, indexDao, indexHistoryDao)
        {
            m_permissionDao = permissionDao;
            m_smsToContactDao = smsToContactDao;
            m_smsToCompanyDao = smsToCompanyDao;
            m_smsIndexFieldService = smsIndexFieldService;
            m_smsDetailDao = smsDetailDao;
        }

        /// <summary>
        /// Identifies the results of this service to the IndexService base as SMS.
        /// </summary>
        protected override ResultType Type => ResultType.SMS;

        public override IList<IndexInfo> LoadAll(DBIndexUpdateMethod indexUpdate)
        {
            // The parse depends on DBIndexUpdateMethod and IndexStatus having matching member
            // names: the update method's name is parsed as the status of the same name.
            var status = indexUpdate.ToString().ParseEnum<IndexStatus>(false);
            // Caps each call at 100 records; no ordering is applied, so which 100 come back is up
            // to the query provider.
            var list = m_objectDao.GetQuery().Where(x => x.IndexStatus == status).Take(100).ToList();
            // The id list feeds the Contains filters below, so each related table is read in one
            // query for the whole batch.
            var ids = list.Select(x => x.Id).ToList();
            // 该SMS下的联系人
            var contactGroup = m_smsToContactDao.GetQuery().Where(x => ids.Contains(x.SMSId)).ToLookup(x => x.SMSId, x => x.ContactId);
            // 该SMS下的公司
            var compaynGroup = m_smsToCompanyDao.GetQuery().Where(x => ids.Contains(x.SMSId)).ToLookup(x => x.SMSId, x => x.CompanyId);
            // SMS明细
            var detail = m_smsDetailDao.GetQuery().Where(x => ids.Contains(x.SMSMainId)).ToList();

            var infoFieldInfos = m_smsIndexFieldService.GetIndexFieldInfos();
            var infoList = new List<IndexInfo>();

            foreach (var sms in list)
            {
                try
                {
                    // A null, empty or whitespace permission keeps the record out of this batch's
                    // documents.
                    var permission = m_permissionDao.GetPermission<SMSMain>(sms.Id, sms.OwnerId);
                    if (!string.IsNullOrWhiteSpace(permission))
                    {
                        var info = new IndexInfo();
                        // Scans the whole detail list once per record; the 100-record cap bounds
                        // this cost.
                        var detailList = detail.Where(e => e.SMSMainId == sms.Id).ToList();
                        var content = GetContent(sms, detailList);
                        // Each lookup throws KeyNotFoundException if the field service lacks that
                        // key; the catch below then drops the whole record.
                        info.Fields.Add(new IndexField(infoFieldInfos[IndexField.ID], sms.Id));
                        info.Fields.Add(new IndexField(infoFieldInfos[IndexField.NAME], sms.SMSNumber));
                        info.Fields.Add(new IndexField(infoFieldInfos[IndexField.TITLE], sms.CustomerName));
                        info.Fields.Add(new IndexField(infoFieldInfos[IndexField.CODE], sms.CustomerNumber));
                        // These slots carry other SMS values than their names suggest: STATUS gets
                        // IsKnown, OWNERID gets IsRead, ARCHIVED gets LastMessageTime, and REMARK
                        // gets Status.
                        info.Fields.Add(new IndexField(infoFieldInfos[IndexField.STATUS], sms.IsKnown));
                        info.Fields.Add(new IndexField(infoFieldInfos[IndexField.OWNERID], sms.IsRead));
                        info.Fields.Add(new IndexField(infoFieldInfos[IndexField.ARCHIVED], sms.LastMessageTime));
                        info.Fields.Add(new IndexField(infoFieldInfos[IndexField.LAST_MESSAGE_SUMMARY], sms.LastMessageSummary));
                        info.Fields.Add(new IndexField(infoFieldInfos[IndexField.REMARK], sms.Status));

                        // Joins the message bodies one per line for the CUSTOMER_NAME slot; the
                        // same bodies also appear in the ENTITYBASE_BODY text from GetContent.
                        var body = new StringBuilder();
                        foreach (var d in detailList)
                        {
                            body.AppendLine(d.Body);
                        }

                        info.Fields.Add(new IndexField(infoFieldInfos[IndexField.CUSTOMER_NAME], body.ToString()));

                        info.Fields.Add(new IndexField(infoFieldInfos[IndexField.CREATEBY], IndexUtils.GetUserName(sms.CreatedBy)));
                        info.Fields.Add(new IndexField(infoFieldInfos[IndexField.MODIFIEDBY], IndexUtils.GetUserName(sms.ModifiedBy)));
                        info.Fields.Add(new IndexField(infoFieldInfos[IndexField.CREATEDON], sms.CreatedOn));
                        info.Fields.Add(new IndexField(infoFieldInfos[IndexField.MODIFIEDON], sms.ModifiedOn));
                        // Writes one line for each linked contact and then each linked company,
                        // each line being the entity type, "#", then the id.
                        var sb = new StringBuilder();
                        // An ILookup indexer returns an empty sequence for a key with no rows, so
                        // records without links add nothing here.
                        foreach (var contactId in contactGroup[sms.Id])
                        {
                            sb.AppendLine(string.Format("{0}#{1}", EntityType.Contact, contactId));
                        }
                        foreach (var companyId in compaynGroup[sms.Id])
                        {
                            sb.AppendLine(string.Format("{0}#{1}", EntityType.Company, companyId));
                        }

                        info.Fields.Add(new IndexField(infoFieldInfos[IndexField.CONTENT], sb));
                        info.Fields.Add(new IndexField(infoFieldInfos[IndexField.PERMISSION], permission));
                        info.Fields.Add(new IndexField(infoFieldInfos[IndexField.ENTITYBASE_BODY], content));

                        infoList.Add(info);
                    }
                    else
                    {
                        UpdateIndexFields(sms.Id);
                    }
                }
                catch (Exception ex)
                {
                    // The try covers a whole record, and infoList.Add comes last, so a record that
                    // fails partway is left out and never appears half-built.
                    Logger.LogError(ex, "");
                }
            }


            // May hold fewer items than were fetched, because records without a permission and
            // records that threw are left out.
            return infoList;
        }

        /// <summary>
        /// Builds the full-text body as one value per line: SMS number, customer name, customer
        /// number, then each detail body in list order. For example, number "N1", name "C",
        /// customer number "9" and two details "hi" and "ok" give five lines: N1, C, 9, hi, ok.
        /// </summary>
        private string GetContent(SMSMain main, IList<SMSDetail> details)
        {
            var content = new StringBuilder();
            content.AppendLine(main.SMSNumber);
            content.AppendLine(main.CustomerName);
            content.AppendLine(main.CustomerNumber);
            foreach (var detail in details)
            {
                content.AppendLine(detail.Body);
            }

            return content.ToString();
        }
    }
}
