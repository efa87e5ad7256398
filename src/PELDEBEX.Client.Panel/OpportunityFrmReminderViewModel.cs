/*
 * A reminder dialog model for opportunities. It opens the reminded opportunity through the
 * opportunity module, and it forwards dismiss and snooze requests for a batch of ids to the
 * server's opportunity store. It also builds the subject and the translated description shown for
 * each reminder.
 */
using Microsoft.Extensions.Logging;
using PELDEBEX.Client.Framework;
using PELDEBEX.Client.Access.Cache;
using PELDEBEX.Client.Access.Proxy;
using PELDEBEX.Client.Default;
using PELDEBEX.Client.Config;
using PELDEBEX.Client.Framework.Default.EventArgs;
using PELDEBEX.Client.Icon;
using PELDEBEX.Client.Language;
using PELDEBEX.Library.FormLibrary;
using PELDEBEX.ServerCluster.Entity;
using Timer = System.Threading.Timer;
using System.Collections.Generic;
using System;
using System.Runtime.CompilerServices;

namespace PELDEBEX.Client.Panel
{
    public class OpportunityFrmReminderViewModel : FrmReminderViewModel
    {
        private static readonly Microsoft.Extensions.Logging.ILogger _logger = PELDEBEX.Utils.Common.AppLogger.CreateLogger(System.Reflection.MethodBase.GetCurrentMethod()?.DeclaringType);

        public OpportunityFrmReminderViewModel()
        {
            Image = ControlIconList.ImageList.Images[ControlIconList.Opportunity];
        }

        public override void Open(ReminderViewModel reminderViewModel)
        {
            try
            {
                var itemModule = ModuleInfoCollection.InstanceOf()[ItemName.Opportunity];

                // Reuses the opportunity module's primary instance when one exists, otherwise
                // creates one, then asks it to open the item by the reminder's id.
                var frmMain = itemModule.PrimaryModule ?? itemModule.CreateModule(true);
                frmMain.PerformAction(AppActionType.Open, null, new IdEventArgs(reminderViewModel.Id));
            }
            catch (System.Exception ex)
            {
                // A failure is logged with the id, null-safe here, and reported to the user as a
                // translated warning instead of being rethrown.
                _logger.LogError(ex, "Error opening reminder {ReminderViewModelId}", reminderViewModel?.Id);

                var itemMessage = LanguageService.GetString(TranslationKey.COULD_NOT_BE_OPENED,
                    ItemName.Opportunity.ToLower());

                var itemTitle = LanguageService.GetString(TranslationKey.ITEM_WAS_NOT_OPENED,
                    ItemName.Opportunity.ToLower());

                PELDEBEXMessageBox.Show(itemMessage, itemTitle, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
            }
        }

        protected override void Dismiss(IList<System.Guid> ids)
        {
            // The whole id list goes to the server in one call; Snooze below does the same with
            // its duration.
            ServerProvider.Instance.Server.OpportunityDB.DismissPopupReminders(ids);
        }

        protected override void Snooze(IList<System.Guid> itemIds, TimeSpan snoozeDuration)
        {
            ServerProvider.Instance.Server.OpportunityDB.Snooze(itemIds, snoozeDuration);
        }

        public override void UpdateReminderSubjectAndDescription(ReminderViewModel reminderViewModel)
        {
            Subject = reminderViewModel.Name;
            // ItemDate is optional. When it is missing, the date and time arguments are null and
            // string.Format renders them as empty text. Otherwise the date is converted to local
            // time first.
            var reminderDate = reminderViewModel.ItemDate?.ToLocalTime();

            // The format receives, in order, the opportunity item name, the reminder name, the
            // short date and the short time.
            Description = string.Format(LanguageService.GetString(TranslationKey.REMINDER_DESC),
                ItemName.Opportunity, reminderViewModel.Name, 
                reminderDate?.ToShortDateString(), 
                reminderDate?.ToShortTimeString());
        }
    }
}
