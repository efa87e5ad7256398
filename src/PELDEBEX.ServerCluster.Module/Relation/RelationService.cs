/*
 * Gathers the data-access objects for the links between record kinds, such as task to contact,
 * note to invoice or opportunity to phone, along with services for notes, tasks, opportunities,
 * invoices, waybills, tickets, phones and SMS, and one index data-access object. Everything
 * arrives through the single constructor and is stored in readonly fields, so the set of
 * collaborators is fixed for the life of each instance. Initialize does nothing, so a constructed
 * object needs no further setup step.
 */
using System;
using PELDEBEX.ServerCluster.Entity;
using PELDEBEX.ServerCluster.Module;
using Spring.Dao;
using Spring.Data.Common;
using Spring.Data.Core;
using Spring.Data.Generic;

namespace PELDEBEX.ServerCluster.Relation
{
    public partial class RelationService : IRelationService, PELDEBEX.ServerCluster.Object.IService
    {
        /// <summary>
        /// Link data-access objects with a task as the first side, one field per second side:
        /// contact, company, project, calendar, document, email, invoice, note and phone. The
        /// task-to-task link is not here; it is held from the opportunity side further down.
        /// </summary>
        private readonly ITaskToContactDao _taskToContactDao;
        private readonly ITaskToCompanyDao _taskToCompanyDao;
        private readonly ITaskToProjectDao _taskToProjectDao;
        private readonly ITaskToCalendarDao _taskToCalendarDao;
        private readonly ITaskToDocumentDao _taskToDocumentDao;
        private readonly ITaskToEmailDao _taskToEmailDao;
        private readonly ITaskToInvoiceDao _taskToInvoiceDao;
        private readonly ITaskToNoteDao _taskToNoteDao;
        private readonly ITaskToPhoneDao _taskToPhoneDao;
        /// <summary>
        /// Link data-access objects with a note as the first side. This is the only group that
        /// covers a category as the second side.
        /// </summary>
        private readonly INoteToContactDao _noteToContactDao;
        private readonly INoteToCompanyDao _noteToCompanyDao;
        private readonly INoteToProjectDao _noteToProjectDao;
        private readonly INoteToCategoryDao _noteToCategoryDao;
        private readonly INoteToCalendarDao _noteToCalendarDao;
        private readonly INoteToDocumentDao _noteToDocumentDao;
        private readonly INoteToEmailDao _noteToEmailDao;
        private readonly INoteToInvoiceDao _noteToInvoiceDao;
        private readonly INoteToPhoneDao _noteToPhoneDao;
        /// <summary>
        /// Invoice links cover five second sides here: contact, company, calendar, document and
        /// email.
        /// </summary>
        private readonly IInvoiceToContactDao _invoiceToContactDao;
        private readonly IInvoiceToCompanyDao _invoiceToCompanyDao;
        private readonly IInvoiceToCalendarDao _invoiceToCalendarDao;
        private readonly IInvoiceToDocumentDao _invoiceToDocumentDao;
        private readonly IInvoiceToEmailDao _invoiceToEmailDao;
        /// <summary>
        /// Opportunity links, with the opportunity as the first side. The document link for
        /// opportunities is declared lower down, after the phone group, so this block alone does
        /// not list every opportunity link.
        /// </summary>
        private readonly IOpportunityToContactDao _opportunityToContactDao;
        private readonly IOpportunityToCompanyDao _opportunityToCompanyDao;
        private readonly IOpportunityToProjectDao _opportunityToProjectDao;
        private readonly IOpportunityToInvoiceDao _opportunityToInvoiceDao;
        private readonly IOpportunityToNoteDao _opportunityToNoteDao;
        private readonly IOpportunityToTaskDao _opportunityToTaskDao;
        private readonly IOpportunityToCalendarDao _opportunityToCalendarDao;
        private readonly IOpportunityToEmailDao _opportunityToEmailDao;
        private readonly IOpportunityToPhoneDao _opportunityToPhoneDao;
        /// <summary>
        /// Phone links, with the phone as the first side, cover contact, company, calendar, email
        /// and invoice.
        /// </summary>
        private readonly IPhoneToContactDao _phoneToContactDao;
        private readonly IPhoneToCompanyDao _phoneToCompanyDao;
        private readonly IPhoneToCalendarDao _phoneToCalendarDao;
        private readonly IPhoneToEmailDao _phoneToEmailDao;
        private readonly IPhoneToInvoiceDao _phoneToInvoiceDao;
        /// <summary>
        /// Belongs with the opportunity link fields above, even though it is declared after the
        /// phone group.
        /// </summary>
        private readonly IOpportunityToDocumentDao _opportunityToDocumentDao;
        /// <summary>
        /// Waybill, ticket and SMS each have links only to contact and company.
        /// </summary>
        private readonly IWaybillToContactDao _waybillToContactDao;
        private readonly IWaybillToCompanyDao _waybillToCompanyDao;
        private readonly ITicketToContactDao _ticketToContactDao;
        private readonly ITicketToCompanyDao _ticketToCompanyDao;
        private readonly ISMSToContactDao _smsToContactDao;
        private readonly ISMSToCompanyDao _smsToCompanyDao;
        /// <summary>
        /// Service-level collaborators, one per record kind that appears as a first side in the
        /// link fields, except that the invoice kind is served through the invoice base service.
        /// </summary>
        private readonly INoteService _noteService;
        private readonly ITaskService _taskService;
        private readonly IOpportunityService _opportunityService;
        private readonly IInvoiceBaseService _invoiceBaseService;
        private readonly IWaybillService _waybillService;
        private readonly ITicketService _ticketService;
        private readonly IPhoneService _phoneService;
        private readonly ISMSMainService _smsMainService;
        /// <summary>
        /// Index data-access object, the only collaborator here that is not tied to one record
        /// kind.
        /// </summary>
        private readonly IIndexDao _indexDao;


        /// <summary>
        /// The parameter order follows neither the field order nor any grouping by record kind. For
        /// example, opportunityToTaskDao is fourth, between taskToProjectDao and taskToCalendarDao,
        /// and phoneService sits among the phone link parameters. Any caller or wiring that
        /// supplies arguments by position must follow this list exactly. Because many parameter
        /// types are distinct interfaces, a swapped pair of different types will not compile, but
        /// the order still has to match for each position.
        /// </summary>
        public RelationService(ITaskToContactDao taskToContactDao,
                               ITaskToCompanyDao taskToCompanyDao,
                               ITaskToProjectDao taskToProjectDao,
                     IOpportunityToTaskDao opportunityToTaskDao,
                               ITaskToCalendarDao taskToCalendarDao,
                                ITaskToEmailDao taskToEmailDao,
                                ITaskToInvoiceDao taskToInvoiceDao,
                                ITaskToNoteDao taskToNoteDao,
                                ITaskToPhoneDao taskToPhoneDao,
                                INoteToContactDao noteToContactDao,
                                INoteToCompanyDao noteToCompanyDao,
                                INoteToProjectDao noteToProjectDao,
                                INoteToCategoryDao noteToCategoryDao,
                                INoteToCalendarDao noteToCalendarDao,
                                INoteToEmailDao noteToEmailDao,
                                INoteToInvoiceDao noteToInvoiceDao,
                                INoteToPhoneDao noteToPhoneDao,
                                IOpportunityToNoteDao opportunityToNoteDao,
                                IInvoiceToContactDao invoiceToContactDao,
                                IInvoiceToCompanyDao invoiceToCompanyDao,
                      IOpportunityToInvoiceDao opportunityToInvoiceDao,
                                IOpportunityToContactDao opportunityToContactDao,
                                IOpportunityToCompanyDao opportunityToCompanyDao,
                                IOpportunityToProjectDao opportunityToProjectDao,
                    IOpportunityToCalendarDao opportunityToCalendarDao,
                    IOpportunityToEmailDao opportunityToEmailDao,
                    IOpportunityToPhoneDao opportunityToPhoneDao,
                                IWaybillToContactDao waybillToContactDao,
                                IWaybillToCompanyDao waybillToCompanyDao,
                                ITicketToContactDao ticketToContactDao,
                                ITicketToCompanyDao ticketToCompanyDao,
                                INoteService noteService,
                                ITaskService taskService,
                                IOpportunityService opportunityService,
                                IInvoiceBaseService invoiceBaseService,
                                IWaybillService waybillService,
                                ITicketService ticketService,
                                ITaskToDocumentDao taskToDocumentDao,
                                INoteToDocumentDao noteToDocumentDao,
                                IOpportunityToDocumentDao opportunityToDocumentDao,
                                IInvoiceToCalendarDao invoiceToCalendarDao,
                                IInvoiceToDocumentDao invoiceToDocumentDao,
                                IInvoiceToEmailDao invoiceToEmailDao,
                                IPhoneToContactDao phoneToContactDao,
                                IPhoneToCompanyDao phoneToCompanyDao,
                                IPhoneService phoneService,
                                IPhoneToCalendarDao phoneToCalendarDao,
                                IPhoneToEmailDao phoneToEmailDao,
                                IPhoneToInvoiceDao phoneToInvoiceDao,
                                ISMSMainService smsMainService,
                                ISMSToContactDao smsToContactDao,
                                ISMSToCompanyDao smsToCompanyDao,
                                IIndexDao indexDao)
        {
            // Each argument is copied into its field one to one, with no null check and no other
            // logic. A null argument is stored as given and would surface only when code later
            // uses that field.
            this._taskToContactDao = taskToContactDao;
            this._taskToCompanyDao = taskToCompanyDao;
            this._taskToProjectDao = taskToProjectDao;
            // Stored here in parameter order rather than in field order. This matters only for
            // reading, because the assignments are independent of each other.
            this._opportunityToTaskDao = opportunityToTaskDao;
            this._taskToCalendarDao = taskToCalendarDao;
            this._taskToEmailDao = taskToEmailDao;
            this._taskToInvoiceDao = taskToInvoiceDao;
            this._taskToNoteDao = taskToNoteDao;
            this._taskToPhoneDao = taskToPhoneDao;
            this._noteToContactDao = noteToContactDao;
            this._noteToCompanyDao = noteToCompanyDao;
            this._noteToProjectDao = noteToProjectDao;
            this._noteToCategoryDao = noteToCategoryDao;
            this._noteToCalendarDao = noteToCalendarDao;
            this._noteToEmailDao = noteToEmailDao;
            this._noteToInvoiceDao = noteToInvoiceDao;
            this._noteToPhoneDao = noteToPhoneDao;
            this._opportunityToNoteDao = opportunityToNoteDao;
            this._invoiceToContactDao = invoiceToContactDao;
            this._invoiceToCompanyDao = invoiceToCompanyDao;
            this._opportunityToInvoiceDao = opportunityToInvoiceDao;
            this._opportunityToContactDao = opportunityToContactDao;
            this._opportunityToCompanyDao = opportunityToCompanyDao;
            this._opportunityToProjectDao = opportunityToProjectDao;
            this._opportunityToCalendarDao = opportunityToCalendarDao;
            this._opportunityToEmailDao = opportunityToEmailDao;
            this._opportunityToPhoneDao = opportunityToPhoneDao;
            this._waybillToContactDao = waybillToContactDao;
            this._waybillToCompanyDao = waybillToCompanyDao;
            this._ticketToContactDao = ticketToContactDao;
            this._ticketToCompanyDao = ticketToCompanyDao;
            // The services are assigned in the middle of the list, between the ticket links and
            // the task document link, which mirrors where they appear in the parameters.
            this._noteService = noteService;
            this._taskService = taskService;
            this._opportunityService = opportunityService;
            this._invoiceBaseService = invoiceBaseService;
            this._waybillService = waybillService;
            this._ticketService = ticketService;
            // The document, calendar and email links for tasks, notes, opportunities and invoices
            // come as a second batch of parameters, after the services.
            this._taskToDocumentDao = taskToDocumentDao;
            this._noteToDocumentDao = noteToDocumentDao;
            this._opportunityToDocumentDao = opportunityToDocumentDao;
            this._invoiceToCalendarDao = invoiceToCalendarDao;
            this._invoiceToDocumentDao = invoiceToDocumentDao;
            this._invoiceToEmailDao = invoiceToEmailDao;
            this._phoneToContactDao = phoneToContactDao;
            this._phoneToCompanyDao = phoneToCompanyDao;
            // The phone service is assigned between the phone-to-company and phone-to-calendar
            // links, following its place in the parameter list.
            this._phoneService = phoneService;
            this._phoneToCalendarDao = phoneToCalendarDao;
            this._phoneToEmailDao = phoneToEmailDao;
            this._phoneToInvoiceDao = phoneToInvoiceDao;
            // The SMS service comes before its two link data-access objects, again following the
            // parameter order.
            this._smsMainService = smsMainService;
            this._smsToContactDao = smsToContactDao;
            this._smsToCompanyDao = smsToCompanyDao;
            // The index data-access object is the last parameter and the last field set. After
            // this line every readonly field holds whatever was passed, so the instance is fully
            // wired when the constructor returns.
            this._indexDao = indexDao;
        }
		
		/// <summary>
		/// Empty body, so calling this has no effect and there is no order of calls between
		/// construction and this method to keep. Any start-up work added here would run only when a
		/// caller invokes it, not during construction.
		/// </summary>
		public void Initialize()
		{
		}
    }
}
