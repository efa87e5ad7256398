/*
 * Wires tickets into the client's editor framework. ShowTicket opens FrmTicket for a
 * TicketViewModel. TicketEditor builds view models in two ways: for a new ticket it fills in
 * defaults, contact or company data and one starting reply, and for an existing ticket it loads
 * the record from the server. It also registers a reply action that passes the event on to the
 * reply editor module.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using PELDEBEX.Client.Framework;
using PELDEBEX.Client.Framework.Attributes;
using PELDEBEX.Client.Framework.Business;
using PELDEBEX.Client.Framework.Ticket.EventArgs;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Client;
using PELDEBEX.Client.Access.Proxy;
using PELDEBEX.Client.Config;

namespace PELDEBEX.Client.Panel
{
    public class ShowTicket : ShowEntity<FrmTicket, TicketViewModel>
    {
        public ShowTicket()
        {
        }
    }

    /// <summary>
    /// The module is registered under this name for lookup by the framework.
    /// </summary>
    [Module("Ticket.Modules.Editor")]
    public class TicketEditor : BaseEditor<ShowTicket, FrmTicket, TicketViewModel, Ticket, CreateTicketEventArgs>
    {
        public override string EntityName
        {
            get { return ItemName.Ticket; }
        }

        public override ServerCluster.Object.ItemType ItemType
        {
            get { return ServerCluster.Object.ItemType.Ticket; }
        }        

        protected override ItemListConfig ItemListConfig
        {
            get { return ItemList.Ticket; }
        }

        public override void RegisterHandlers()
        {
            base.RegisterHandlers();
            // A reply to a list row's ticket is made by the reply editor and shown in its window.
            AddSupportedAction(Actions.ReplyTicket, (key, sender, e) =>
            {
                // The reply editor is found by its module name. The cast fails if that module's
                // primary module is not a TicketReplyEditor, or if the event arguments are not
                // reply creation arguments.
                var replyEditor = (TicketReplyEditor)ModuleInfoCollection.InstanceOf()["Ticket.Modules.ReplyEditor"].PrimaryModule;
                new ShowTicketReply().Show(replyEditor.OnCreatingViewModel((CreateTicketReplyEventArgs)e));
                return EventArgs.Empty;
            }, true);
        }

        #region IEditor Implement - for creating new viewmodel
      
        public override TicketViewModel OnCreatingViewModel(CreateTicketEventArgs createEventArgs)
        {
            // SingleOrDefault leaves the status or category null when no entry is marked as the
            // default, and throws when more than one is.
            Ticket ticket = new Ticket()
            {
                Status = PELDEBEX.ServerCluster.Module.TicketGlobal.TicketStatuses.SingleOrDefault(n => n.IsDefault),
                Category = PELDEBEX.ServerCluster.Module.TicketGlobal.TicketCategories.SingleOrDefault(n => n.IsDefault)
            };

            // Entities missing from the common cache are skipped. Because email and phone are
            // overwritten by each match, the last contact or company in the list decides them. For
            // example, a contact followed by a company leaves the company's email and phone.
            foreach (PELDEBEX.ServerCluster.Object.Entity entity in createEventArgs.Entities)
            {
                IEntityItem entityItem = Access.Cache.Shared.CommonDB.GetEntityItem(entity);
                if (entityItem == null)
                    continue;

                if (entity.EntityType == EntityType.Contact)
                {
                    ContactLong contactLong = Access.Cache.Shared.ContactDB.Read(entity.Id);
                    if (contactLong != null)
                    {
                        ticket.FirstName = contactLong.Contact.FirstName;
                        ticket.LastName = contactLong.Contact.LastName;
                        // Null when the contact has no address list or no default entry, and
                        // SingleOrDefault throws if several entries are marked as the default.
                        ticket.EmailAddress = contactLong.EmailAddresses?.SingleOrDefault(e => e.IsDefault)?.Email;
                        ticket.PhoneNumber = contactLong.PhoneNumbers?.SingleOrDefault(e => e.IsDefault)?.ToString();
                    }

                    // The contact link is added even when the full contact read returned null,
                    // using the names from the cached item.
                    ticket.Contacts.Add(new ContactView() { Id = entity.Id, FirstName = ((ContactItem)entityItem).FirstName, LastName = ((ContactItem)entityItem).LastName });
                }

                if (entity.EntityType == EntityType.Company)
                {
                    CompanyLong companyLong = Access.Cache.Shared.CompanyDB.Read(entity.Id);
                    if (companyLong != null)
                    {
                        // A company fills only the company name, email and phone, so any first and
                        // last name from an earlier contact are kept.
                        ticket.CompanyName = companyLong.Company.CompanyName;                     
                        ticket.EmailAddress = companyLong.EmailAddresses?.SingleOrDefault(e => e.IsDefault)?.Email;
                        ticket.PhoneNumber = companyLong.PhoneNumbers?.SingleOrDefault(e => e.IsDefault)?.ToString();
                    }

                    ticket.Companies.Add(new CompanyView() { Id = entity.Id, Name = ((CompanyItem)entityItem).CompanyName });
                }
            }

            // The creator is the current user from the shared cache.
            ticket.CreatedBy = Access.Cache.Shared.UserDB.CurrentUser().Id;
            // A new ticket starts with one reply stamped with the current UTC time and the login
            // contact, linked by whatever Id the new ticket holds at this point.
            ticket.Replies = new List<TicketReply>()
            {
                new TicketReply()
                {
                    Date = DateTime.UtcNow,
                    PostBy = Global.Global.LoginContact.ToString(),
                    TicketId = ticket.Id                    
                }
            };

            ticket.Comment = createEventArgs.Comment;            
            TicketViewModel viewModel = new TicketViewModel(ticket, PELDEBEX.ServerCluster.Module.TicketGlobal.TicketStatuses, PELDEBEX.ServerCluster.Module.TicketGlobal.TicketCategories);

            return viewModel;
        }

        #endregion IEditor Implement - for creating new viewmodel       

        #region IEditor Implement - for loading exist viewmodel
       
        /// <summary>
        /// Loads the stored ticket by id from the server and pairs it with the global status and
        /// category lists, as creation does.
        /// </summary>
        public override TicketViewModel OnEditViewModel(PELDEBEX.Client.Framework.Default.EventArgs.IdEventArgs idEventArgs)
        {
            return new TicketViewModel(ServerProvider.Server.TicketDB.Get(idEventArgs.Id), PELDEBEX.ServerCluster.Module.TicketGlobal.TicketStatuses, PELDEBEX.ServerCluster.Module.TicketGlobal.TicketCategories);
        }

        #endregion IEditor Implement - for loading exist viewmodel  
    }
}
