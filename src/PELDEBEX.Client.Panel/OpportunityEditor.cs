/*
 * Builds the editor's view models for new and existing opportunities, and starts the creation of
 * items linked to an opportunity. OnCreatingViewModel fills a fresh Opportunity from the default
 * entries in the global type, stage and currency lists plus the entities passed in.
 * OnEditViewModel loads a saved opportunity from the server. CreateItem is a static entry point
 * that turns a linked item kind into an application action, and GetEmailRecipients supplies the
 * addresses for the email case.
 */
using System.Collections.Generic;
using System.Linq;
using Microsoft.Extensions.Logging;
using PELDEBEX.Client.Access.Cache.Shared;
using PELDEBEX.Client.Framework;
using PELDEBEX.Client.Framework.Accounting;
using PELDEBEX.Client.Framework.Attributes;
using PELDEBEX.Client.Framework.Calendar.Editor.EventArgs;
using PELDEBEX.Client.Framework.Common;
using PELDEBEX.Client.Framework.Default.EventArgs;
using PELDEBEX.Client.Framework.Email.Editor.EventArgs;
using PELDEBEX.Client.Framework.Opportunity.EventArgs;
using PELDEBEX.Client.Framework.Task;
using PELDEBEX.Client.Global;
using PELDEBEX.ServerCluster.Entity;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.Client.Access.Proxy;
using PELDEBEX.Client.Config;
using PELDEBEX.Client.Framework.Business;
using PELDEBEX.Client.Language;
using PELDEBEX.ServerCluster.License;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Property;
using PELDEBEX.Utils.Common;
using PELDEBEX.Utils.Mail;
using Timer = System.Threading.Timer;
using Task = System.Threading.Tasks.Task;
using System;
using System.Runtime.CompilerServices;

namespace PELDEBEX.Client.Panel
{
    [Module("Opportunity.Modules.Editor")]
    public sealed class OpportunityEditor : 
        BaseEditor<ShowOpportunity, FrmOpportunity, OpportunityViewModel, Opportunity, CreateOpportunityEventArgs>
    {
        private static readonly Microsoft.Extensions.Logging.ILogger _logger = AppLogger.CreateLogger(System.Reflection.MethodBase.GetCurrentMethod()?.DeclaringType);

        public override string EntityName => ItemName.Opportunity;
        public override ItemType ItemType => ItemType.Opportunity;
        protected override ItemListConfig ItemListConfig => ItemList.Opportunity;

        public override OpportunityViewModel OnCreatingViewModel(CreateOpportunityEventArgs createEventArgs)
        {
            // SingleOrDefault returns null when no stage is marked default and throws if more than
            // one is, so each global list must hold at most one default entry; the same applies to
            // the type and currency lookups below.
            var opportunityStage = OpportunityGlobal.OpportunityStages.SingleOrDefault(n => n.IsDefault);
            // Probability is copied from the default stage and falls back to 0 when there is no
            // default stage.
            var opportunity = new Opportunity
            {
                Name = createEventArgs.Title,
                Type = OpportunityGlobal.OpportunityTypes.SingleOrDefault(n => n.IsDefault),
                Stage = opportunityStage,
                Currency = PropertyGlobal.Currencies.SingleOrDefault(n => n.IsDefault),
                Probability = opportunityStage?.Probability ?? 0,
                CreatedBy = Global.Global.LoginUserId,
                EmailId = createEventArgs.EmailId,
                NoteId = createEventArgs.NoteId,
                TaskId = createEventArgs.TaskId,
                PhoneId = createEventArgs.PhoneId
            };

            // Each linked entity is resolved against the local cache. Entities that resolve to
            // nothing are skipped, and only contacts, companies and projects are attached, so any
            // other entity type is ignored.
            foreach (var entity in createEventArgs.Entities)
            {
                var item = CommonDB.GetEntityItem(entity);

                if (item == null)
                    continue;

                if (entity.EntityType == EntityType.Contact)
                {
                    // The cast assumes a contact entity always resolves to a ContactItem; any
                    // other item type makes the cast throw.
                    opportunity.Contacts.Add(new ContactView
                        {Id = entity.Id, FirstName = ((ContactItem) item).FirstName, LastName = ((ContactItem) item).LastName});
                }
                else if (entity.EntityType == EntityType.Company)
                {
                    opportunity.Companies.Add(new CompanyView {Id = entity.Id, Name = item.Name});
                }
                else if (entity.EntityType == EntityType.Project)
                {
                    opportunity.Projects.Add(new EntityView {Id = entity.Id, Name = item.Name});
                }
            }

            // A new opportunity is always assignable, unlike an edited one.
            return new OpportunityViewModel(opportunity, OpportunityGlobal.OpportunityTypes, OpportunityGlobal.OpportunityStages, PropertyGlobal.Currencies) { EnableAssign = true };
        }

        public override OpportunityViewModel OnEditViewModel(IdEventArgs idEventArgs)
        {
            var opportunity = ServerProvider.Server.OpportunityDB.Get(idEventArgs.Id);

            // EnableAssign is true when any of three conditions holds: the multi-currency feature
            // is enabled, the login user owns the opportunity, or the user may change system
            // configuration.
            return new OpportunityViewModel(opportunity, OpportunityGlobal.OpportunityTypes,
                OpportunityGlobal.OpportunityStages, PropertyGlobal.Currencies)
            {
                EnableAssign = Global.Global.IsEnabled(ClientFeatureType.MULTI_CURRENCY) ||
                               opportunity.OwnerId == Global.Global.LoginUserId || PermissionDB.AllowSystemConfig()
            };
        }

        /// <summary>
        /// Adds a name and address for each entity that resolves to an item with a non-empty email
        /// address, keeping input order. Unresolved entities and those without an address are
        /// dropped, so an empty list can come back.
        /// </summary>
        private static IList<EmailRecipient> GetEmailRecipients(IList<Entity> entities)
        {
            IList<EmailRecipient> emailRecipients = new List<EmailRecipient>();

            foreach (var entity in entities)
            {
                var item = CommonDB.GetEntityItem(entity);
                var emailAddress = item?.EmailAddress;

                if (string.IsNullOrEmpty(emailAddress)) continue;

                var emailRecipient = new EmailRecipient { Name = item.Name, Address = emailAddress };
                emailRecipients.Add(emailRecipient);
            }

            return emailRecipients;
        }

        /// <summary>
        /// Each linked item kind maps to exactly one action, and kinds without a case do nothing.
        /// Any exception, whether from a lookup or from an action, is logged and swallowed, so the
        /// caller gets no failure signal. userId is passed on only for appointments.
        /// </summary>
        public static void CreateItem(OpportunityListView opportunity, LinkedItemType itemType, IList<Entity> linkedEntities, System.Guid userId = default)
        {
            try
            {
                // Recipients are gathered before the Note case appends the opportunity itself to
                // linkedEntities, so that entry never becomes a recipient.
                var emailRecipients = GetEmailRecipients(linkedEntities);

                var manager = ModuleInfoCollection.InstanceOf()[ItemName.Opportunity].PrimaryModule;

                switch (itemType)
                {
                    case LinkedItemType.Note:
                        // This adds to the caller's own list, so the caller sees the extra
                        // opportunity entity after the call returns.
                        linkedEntities.Add(new Entity {EntityType = EntityType.Opportunity, Id = opportunity.Id});
                        Actions.PerformAction(AppActionType.NewNote, ItemName.Note, manager,
                            new CreateEntityEventArgs("Opportunity: " + opportunity.Name, linkedEntities));
                        break;
                    case LinkedItemType.Task:
                        var taskTitle = "Opportunity: " + opportunity.Name;
                        // For tasks the opportunity is linked through OpportunityId on the event
                        // args rather than being added as an entity.
                        Actions.PerformAction(AppActionType.NewTask, ItemName.Note, Global.Global.FrmMain,
                            new CreateTaskEventArgs(taskTitle, linkedEntities) { OpportunityId = opportunity.Id});
                        break;
                    case LinkedItemType.Appointment:
                        // For example, if the translation of "Opportunity" is "Opportunity" and
                        // the name is "Q3 renewal", the subject is "Opportunity Meeting - Q3
                        // renewal".
                        var meetingSubject = LanguageService.GetString("Opportunity") +
                                             " Meeting - " + opportunity.Name;
                        Actions.PerformAction(AppActionType.ScheduleNewAppointment, ItemName.Appointment, manager,
                            new ComposeNewOpportunityAppointmentArgs(meetingSubject, linkedEntities, opportunity.Id, userId));
                        break;
                    case LinkedItemType.Email:
                        // The new email starts with the resolved recipients, an empty string and
                        // an empty list.
                        Actions.PerformAction(AppActionType.NewEmail, ItemName.Email, manager,
                            new ComposeNewEmailEventArgs(emailRecipients, string.Empty, new List<string>()));
                        break;
                    case LinkedItemType.Invoice:
                        // Invoices and estimates take only the first linked entity, so at least
                        // one must be present; with none, the indexing fails and the error ends in
                        // the catch below.
                        Actions.PerformAction(AppActionType.NewInvoice, ItemName.Note, Global.Global.FrmMain,
                            new CreateInvoiceBaseEventArgs(linkedEntities[0], InvoiceType.Invoice, opportunity.Id));
                        break;
                    case LinkedItemType.Estimate:
                        Actions.PerformAction(AppActionType.NewInvoice, ItemName.Note, Global.Global.FrmMain,
                            new CreateInvoiceBaseEventArgs(linkedEntities[0], InvoiceType.Estimate,opportunity.Id));
                        break;
                }
            }
            catch (System.Exception ex)
            {
                _logger.LogError(ex, "Error Creating new Opportunity.");
            }
        }
    }
}
