/*
 * Editor module for phone call records. It builds a view model either for a new phone, pre-linked
 * to the contacts, companies and projects found in the local cache, or for an existing phone
 * loaded from the server by id. A static helper turns a call into a linked note, opportunity, task
 * or appointment by composing a title from the other party's name and number and dispatching a
 * create action.
 */
namespace PELDEBEX.Client.Panel
{
    using System;
    using System.Collections.Generic;
    using System.Reflection;
    using Access.Cache.Shared;
    using Framework;
    using Framework.Attributes;
    using Framework.Business;
    using Framework.Calendar.Editor.EventArgs;
    using Framework.Common;
    using Framework.Default.EventArgs;
    using Framework.LinkedHistory.Panel.EventArgs;
    using Framework.Opportunity.EventArgs;
    using Framework.Phone;
    using Framework.Task;
    using Access.Proxy;
    using Language;
    using Microsoft.Extensions.Logging;
    using ServerCluster;
    using ServerCluster.Entity;
    using ServerCluster.Module;
    using ServerCluster.Object;
    using PELDEBEX.Utils.Common;
    using EventArgs = System.EventArgs;

    /// <summary>
    /// Tags the module with this name and ties together the show module, form, view model, entity
    /// and creation arguments for phones.
    /// </summary>
    [Module("Phone.Modules.Editor")]
    public class PhoneEditor : BaseEditor<ShowPhone, FrmPhone, PhoneViewModel, Phone, CreatePhoneEventArgs>
    {
        /// <summary>
        /// Logger named after the declaring type, used only by CreateItem's catch block.
        /// </summary>
        private static readonly ILogger s_logger = AppLogger.CreateLogger(MethodBase.GetCurrentMethod()?.DeclaringType);


        public override string EntityName => Config.ItemName.Phone;


        public override ItemType ItemType => ItemType.Phone;


        protected override Config.ItemListConfig ItemListConfig => Config.ItemList.Phone;


        public override PhoneViewModel OnCreatingViewModel(CreatePhoneEventArgs createEventArgs)
        {
            // Starts from an empty Phone; only its links are filled from the creation arguments.
            Phone phone = new Phone();


            foreach (var entity in createEventArgs.Entities)
            {
                var cachedEntity = CommonDB.GetEntityItem(entity);


                // Entities absent from the cache are silently dropped, so a stale id yields no
                // link rather than an error.
                if (cachedEntity == null)
                {
                    continue;
                }


                // Contacts need the cached item cast to ContactItem for first and last names,
                // while companies and projects use only the shared Name. Other entity types are
                // ignored.
                if (entity.EntityType == EntityType.Contact)
                {
                    phone.Contacts.Add(new ContactView()
                    {
                        Id = entity.Id,
                        FirstName = ((ContactItem)cachedEntity).FirstName,
                        LastName = ((ContactItem)cachedEntity).LastName
                    });
                }
                else if (entity.EntityType == EntityType.Company)
                {
                    phone.Companies.Add(new CompanyView()
                    {
                        Id = entity.Id,
                        Name = cachedEntity.Name
                    });
                }
                else if (entity.EntityType == EntityType.Project)
                {
                    phone.Projects.Add(new EntityView()
                    {
                        Id = entity.Id,
                        Name = cachedEntity.Name
                    });
                }
            }


            // Status and stage lists come from PhoneGlobal for new and edited phones alike.
            return new PhoneViewModel(phone, PhoneGlobal.PhoneStatuses, PhoneGlobal.PhoneStages);
        }


        /// <summary>
        /// Each edit loads the stored phone by id straight from the server.
        /// </summary>
        public override PhoneViewModel OnEditViewModel(IdEventArgs idEventArgs)
        {
            return new PhoneViewModel(
                ServerProvider.Server.PhoneDB.Get(idEventArgs.Id),
                PhoneGlobal.PhoneStatuses,
                PhoneGlobal.PhoneStages);
        }


        /// <summary>
        /// Create a Linked item
        /// </summary>
        /// <param name="phoneListView">Phone</param>
        /// <param name="itemType">The type of linked item: Collaboration, Opportunity, Task, Appointment</param>
        /// <param name="linkedEntities">The entities to be linked to the new item</param>
        /// <param name="userId">The user of the appointment</param>
        public static void CreateItem(PhoneListView phoneListView, LinkedItemType itemType, IList<Entity> linkedEntities, Guid userId = default)
        {
            // Any failure, including a missing editor module or a failing action, is logged and
            // swallowed, so callers get no signal.
            try
            {
                // Note and appointment actions go to the primary editor module, while opportunity
                // and task actions go to the main form.
                IModule InstanceOf = ModuleInfoCollection.InstanceOf()[ModuleName.Editor].PrimaryModule;
                string contentMeet;
                // The label uses the caller for inbound calls and the callee otherwise. Example:
                // name Ann and number 555 give "Ann (555)"; a blank name gives "555"; a blank
                // number gives "Ann"; if both are blank the number is used as is.
                if (phoneListView.Direction == ItemDirection.Inbound)
                {
                    contentMeet = string.IsNullOrWhiteSpace(phoneListView.CallerName) ? phoneListView.CallerNumber :
                            string.IsNullOrWhiteSpace(phoneListView.CallerNumber) ? phoneListView.CallerName :
                            $"{phoneListView.CallerName} ({phoneListView.CallerNumber})";
                }
                else
                {
                    contentMeet = string.IsNullOrWhiteSpace(phoneListView.CalleeName) ? phoneListView.CalleeNumber :
                            string.IsNullOrWhiteSpace(phoneListView.CalleeNumber) ? phoneListView.CalleeName :
                            $"{phoneListView.CalleeName} ({phoneListView.CalleeNumber})";
                }

                switch (itemType)
                {

                    case LinkedItemType.Note:

                        // The phone itself is linked by adding it to the caller's list, which
                        // stays modified after the call returns.
                        linkedEntities.Add(new Entity
                        {
                            EntityType = EntityType.Phone,
                            Id = phoneListView.Id
                        });

                        Actions.PerformAction(PhoneActionName.PerformCreateCollabotation,
                            ApplicationActionName.CreateLocal,
                            InstanceOf,
                            new CreateEntityEventArgs(Config.ItemName.Note + ": " + contentMeet,
                                linkedEntities));
                        break;
                    // Opportunities and tasks reference the phone through PhoneId instead of an
                    // entry in the linked list.
                    case LinkedItemType.Opportunity:

                        Actions.PerformAction(PhoneActionName.PerformCreateOpportunity,
                            ApplicationActionName.CreateLocal,
                            Global.Global.FrmMain,
                            new CreateOpportunityEventArgs(Config.ItemName.Opportunity + ": " + contentMeet,
                                linkedEntities)
                            {
                                PhoneId = phoneListView.Id
                            });
                        break;

                    case LinkedItemType.Task:

                        Actions.PerformAction(PhoneActionName.PerformCreateTask,
                            ApplicationActionName.CreateLocal,
                            Global.Global.FrmMain,
                            new CreateTaskEventArgs(Config.ItemName.Task + ": " + contentMeet,
                                linkedEntities)
                            {
                                PhoneId = phoneListView.Id
                            });
                        break;

                    case LinkedItemType.Appointment:
                        // Appointment titles use the localized phone-call particle rather than a
                        // configured item name.
                        string appointmentTitle = LanguageService.GetString(ParticleList.PhoneCall) +
                                                  ": " + contentMeet;
                        Actions.PerformAction(PhoneActionName.PerformComposeAppointment,
                            ApplicationActionName.CreateLocal,
                            InstanceOf,
                            new ComposeNewPhoneAppointmentArgs(appointmentTitle,
                                linkedEntities,
                                phoneListView.Id,
                                userId));
                        break;
                    // Other item types create nothing.
                    default:
                        break;
                }
            }
            catch (Exception e)
            {
                s_logger.LogError(e, "Error.");
            }
        }
    }
}
