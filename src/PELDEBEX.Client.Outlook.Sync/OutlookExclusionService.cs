/*
 * Filters a batch of pending sync deletions, in either direction, against a per-user exclusion
 * list before they run. Each handler keys the batch by the id on the side being deleted and moves
 * listed entries into a keep-back list. Unless the stored no-prompt setting is on, it then shows a
 * confirmation form for the rest. The form's answers can add the remaining ids to the exclusion
 * list, turn prompting off for later batches through the config file, or move the whole batch into
 * keep-back. Subclasses do the construction and may override the data access and the entity
 * wording.
 */
using PELDEBEX.Client.Outlook.Model;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Sync;
using Microsoft.Extensions.Logging;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using PELDEBEX.Client.Config;
using PELDEBEX.Client.Language;
using PELDEBEX.Library.FormLibrary;

namespace PELDEBEX.Client.Outlook.Sync
{
    public class OutlookExclusionService : IOutlookExclusionService
    {
        private readonly ILogger logger;
        private readonly IOutlookExclusionDataService outlookExclusionDataService;
        private readonly IOutlookExclusionOutlookDataService outlookExclusionOutlookDataService;

        /// <summary>
        /// Protected, so only a derived class can create the service; the logger is created under
        /// this base class's category whatever the subclass.
        /// </summary>
        protected OutlookExclusionService(
            ILoggerFactory loggerFactory
            , IOutlookExclusionDataService outlookExclusionDataService
            , IOutlookExclusionOutlookDataService outlookExclusionOutlookDataService
            )
        {
            this.logger = loggerFactory.CreateLogger<OutlookExclusionService>();
            this.outlookExclusionDataService = outlookExclusionDataService;
            this.outlookExclusionOutlookDataService = outlookExclusionOutlookDataService;
        }
        /// <summary>
        /// Returns (items to delete, items kept back) for deletions going into JalneLix, keyed by
        /// the Outlook entry id. Example: items A to E with B and D on the exclusion list give
        /// keep-back [B, D] and three left to delete. The form then asks about 3 tasks, and a No
        /// answer returns an empty delete list with all five kept back.
        /// </summary>
        public (List<BaseSyncHeaderPair<Guid, OutlookEntryId>>, List<BaseSyncHeaderPair<Guid, OutlookEntryId>>) HandleDeleteFromJalneLix(OutlookSyncConfig outlookSyncConfig, List<BaseSyncHeaderPair<Guid, OutlookEntryId>> deleteFromJalneLixList)
        {
            // When this direction is disabled, the input comes back unchanged as the first list
            // and nothing is kept back; the same holds for an empty or null list below.
            if (outlookSyncConfig.IsSyncDeleteFromJalneLix == false)
                return (deleteFromJalneLixList, new List<BaseSyncHeaderPair<Guid, OutlookEntryId>>());
            if (deleteFromJalneLixList == null || deleteFromJalneLixList.Count == 0)
                return (deleteFromJalneLixList, new List<BaseSyncHeaderPair<Guid, OutlookEntryId>>());

            //Find out outlook id
            IDictionary<OutlookEntryId, BaseSyncHeaderPair<Guid, OutlookEntryId>> deleteDictionary = new Dictionary<OutlookEntryId, BaseSyncHeaderPair<Guid, OutlookEntryId>>();

            foreach (var deleteItem in deleteFromJalneLixList)
            {
                OutlookEntryId outlookId = deleteItem?.ExternalSyncHeader?.Id;
                // Items with no Outlook id are skipped, so they appear in neither returned list; a
                // repeated id keeps only the last item.
                if (outlookId == null)
                    continue;

                deleteDictionary[outlookId] = deleteItem;
            }

            //Filter with exclusion list for Outlook Entry Id
            IList<OutlookEntryId> outlookEntityOutlookExclusionOutlookIdList = this.GetOutlookEntityOutlookExclusionList(outlookSyncConfig.UserId);
            List<BaseSyncHeaderPair<Guid, OutlookEntryId>> keepBackList = new List<BaseSyncHeaderPair<Guid, OutlookEntryId>>();

            // Keep-back order follows the exclusion list, and the removal here means an entry
            // never ends up in both lists.
            foreach (var outlookId in outlookEntityOutlookExclusionOutlookIdList)
            {
                if (deleteDictionary.ContainsKey(outlookId))
                {
                    keepBackList.Add(deleteDictionary[outlookId]);
                    deleteDictionary.Remove(outlookId);
                }

            }

            var distinctionExcludeOutlookId = deleteDictionary.Keys.ToList();
            var deleteList = deleteDictionary.Values.ToList();

            if (deleteList.Count == 0)
                return (deleteList, keepBackList);

            // Checked only after filtering, so excluded items are held back even when prompting is
            // off.
            if (this.IsNoPrompt)
                return (deleteList, keepBackList);

            (var yesNo, var excludeIdList, var noPrompt) = this.GetExclusionConfirm(distinctionExcludeOutlookId.Count, true);
            // Setting the property writes the choice to the config file, so later batches in both
            // handlers skip the form.
            if (noPrompt)
                this.IsNoPrompt = true;

            // Adding to the exclusion list happens before the Yes/No answer is applied, so the ids
            // are stored even when the deletions are cancelled.
            if (excludeIdList)
            {
                this.AddOutlookEntityOutlookExclusion(outlookSyncConfig.UserId, distinctionExcludeOutlookId);
            }

            if (yesNo == false)
            {
                // On No, nothing is deleted; the unexcluded items are placed ahead of the excluded
                // ones in the keep-back list.
                return (new List<BaseSyncHeaderPair<Guid, OutlookEntryId>>(), deleteList.Concat(keepBackList).ToList());
            }

            return (deleteList, keepBackList);
        }

        /// <summary>
        /// Mirror of the JalneLix handler for deletions going into Outlook: items are keyed by the
        /// JalneLix Guid and checked against the Guid exclusion list.
        /// </summary>
        public (List<BaseSyncHeaderPair<Guid, OutlookEntryId>>, List<BaseSyncHeaderPair<Guid, OutlookEntryId>>) HandleDeleteFromOutlook(OutlookSyncConfig outlookSyncConfig, List<BaseSyncHeaderPair<Guid, OutlookEntryId>> deleteFromOutlookList)
        {
            if (outlookSyncConfig.IsSyncDeleteFromExternal == false)
                return (deleteFromOutlookList, new List<BaseSyncHeaderPair<Guid, OutlookEntryId>>());
            if (deleteFromOutlookList == null || deleteFromOutlookList.Count == 0)
                return (deleteFromOutlookList, new List<BaseSyncHeaderPair<Guid, OutlookEntryId>>());

            //Find out outlook id
            IDictionary<Guid, BaseSyncHeaderPair<Guid, OutlookEntryId>> deleteDictionary = new Dictionary<Guid, BaseSyncHeaderPair<Guid, OutlookEntryId>>();

            foreach (var deleteItem in deleteFromOutlookList)
            {
                // A null item or header maps to Guid.Empty and is skipped, leaving it out of both
                // returned lists.
                Guid id = deleteItem?.JalneLixSyncHeader?.Id ?? Guid.Empty;
                if (id == Guid.Empty)
                    continue;

                deleteDictionary[id] = deleteItem;
            }

            //Filter with exclusion list
            IList<Guid> outlookEntityExclusionIdList = this.GetOutlookEntityExclusionList(outlookSyncConfig.UserId);
            List<BaseSyncHeaderPair<Guid, OutlookEntryId>> keepBackList = new List<BaseSyncHeaderPair<Guid, OutlookEntryId>>();

            foreach (var id in outlookEntityExclusionIdList)
            {
                if (deleteDictionary.ContainsKey(id))
                {
                    keepBackList.Add(deleteDictionary[id]);
                    deleteDictionary.Remove(id);
                }

            }

            var distinctionExcludeId = deleteDictionary.Keys.ToList();
            var deleteList = deleteDictionary.Values.ToList();

            if (deleteList.Count == 0)
                return (deleteList, keepBackList);

            if (this.IsNoPrompt)
                return (deleteList, keepBackList);

            (var yesNo, var excludeIdList, var noPrompt) = this.GetExclusionConfirm(distinctionExcludeId.Count, false);
            if (noPrompt)
                this.IsNoPrompt = true;

            if (excludeIdList)
            {
                this.AddOutlookEntityExclusion(outlookSyncConfig.UserId, distinctionExcludeId);
            }

            if (yesNo == false)
            {
                return (new List<BaseSyncHeaderPair<Guid, OutlookEntryId>>(), deleteList.Concat(keepBackList).ToList());
            }

            return (deleteList, keepBackList);
        }

        /// <summary>
        /// The four data-access hooks below pass straight to the injected stores, one keyed by Guid
        /// and one by Outlook entry id, so a subclass can redirect either.
        /// </summary>
        protected virtual IList<Guid> GetOutlookEntityExclusionList(Guid ownerId)
        {
            return this.outlookExclusionDataService.GetExclusionList(ownerId);
        }

        protected virtual void AddOutlookEntityExclusion(Guid ownerId, IList<Guid> entityIds)
        {
            this.outlookExclusionDataService.AddExclusionList(ownerId, entityIds);
        }

        protected virtual IList<OutlookEntryId> GetOutlookEntityOutlookExclusionList(Guid ownerId)
        {
            return this.outlookExclusionOutlookDataService.GetExclusionList(ownerId);
        }

        protected virtual void AddOutlookEntityOutlookExclusion(Guid ownerId, IList<OutlookEntryId> outlookEntryIds)
        {
            this.outlookExclusionOutlookDataService.AddExclusionList(ownerId, outlookEntryIds);
        }

        /// <summary>
        /// Read from the client config on every access, reloading it first; a read failure is
        /// logged and treated as off, so the form is shown.
        /// </summary>
        protected virtual bool IsNoPrompt
        {
            get
            {
                try
                {
                    ClientPrompt.InstanceOf().LoadConfig();
                    return ClientPrompt.OutlookSyncNoPrompt;
                }
                catch (Exception ex)
                {
                    this.logger.LogError(ex, "Error occurs when reading No Prompt setting in config file");
                    return false;
                }
            }
            // Errors from setting or saving are logged and not rethrown, so the calling handler
            // still returns its result.
            set
            {
                try
                {
                    ClientPrompt.OutlookSyncNoPrompt = value;
                    ClientPrompt.InstanceOf().SaveConfig();
                }
                catch (Exception ex)
                {
                    this.logger.LogError(ex, "Error occurs when saving No Prompt setting in config file");
                }
            }
        }

        protected virtual string EntityName => "task";
        protected virtual string EntityNamePlural => "tasks";
        protected virtual string ExternalName => "Outlook";

        /// <summary>
        /// Returns (confirmed, add remaining ids to exclusions, stop prompting), all read from the
        /// confirmation form after ShowForm returns. A count below 1 confirms without showing
        /// anything.
        /// </summary>
        private (bool, bool, bool) GetExclusionConfirm(int distinctionCount, bool isDeleteFromJalneLix)
        {

            if (distinctionCount < 1)
            {
                return (true, false, false);
            }

            string confirmText;
            // When deleting from the business system, the deletions originate in the external
            // system, so the message names that side. Otherwise it names JalneLix.
            string externalName = isDeleteFromJalneLix ? this.ExternalName : "JalneLix";
            // The localized format string receives the count, the singular or plural entity name
            // and the side name as its three arguments; with the default wording a count of 1 uses
            // "task" and a count of 3 uses "tasks".
            string message = LanguageService.GetString("1000001429");

            if (distinctionCount == 1)
            {
                confirmText = string.Format(message, distinctionCount, this.EntityName, externalName);
            }
            else
            {
                confirmText = string.Format(message, distinctionCount, this.EntityNamePlural, externalName);
            }

            IFrmConfirmExclusion frmConfirmExclusion = new FrmConfirmExclusionFactory().Create();
            frmConfirmExclusion.ConfirmText = confirmText;

            bool yesNo = frmConfirmExclusion.ShowForm();

            return (yesNo, frmConfirmExclusion.Exclude, frmConfirmExclusion.NoPrompt);
        }

    }
}
