/*
 * Declares the typed contracts that bind Note storage and services to the framework's generic DAO
 * and service bases. Note itself gets entity-level DAO, history, message and service contracts.
 * Each link from a note to a calendar, category, company, contact, document, email, invoice, phone
 * or project gets an object-level DAO, a history DAO and a history service. NoteType gets the same
 * trio plus a property-object service. Only INoteService adds members; every other interface is
 * empty and takes its whole contract from its generic base.
 */
using PELDEBEX.ServerCluster.Core;
using PELDEBEX.ServerCluster.Entity;
using PELDEBEX.ServerCluster.Message.Delegate;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Permission;
using PELDEBEX.ServerCluster.Relation;
using PELDEBEX.ServerCluster.Server.Config;
using PELDEBEX.ServerCluster.Server;
using PELDEBEX.Utils.Json;
using Spring.Transaction.Interceptor;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Linq;
using System;

namespace PELDEBEX.ServerCluster.Module
{
    public interface INoteDao : IEntityDao<Note>
    {
    }

    public interface INoteHistoryDao : IObjectHistoryDao<NoteHistory>
    {
    }

    public interface INoteHistoryService : IEntityHistoryService<NoteHistory>
    {
    }

    /// <summary>
    /// Pairs Note with NoteListView, the same two type arguments that INoteService uses below.
    /// </summary>
    public interface INoteMessageService : IEntityMessageService<Note, NoteListView>
    {
    }

    public interface INoteService : IEntityService<Note, NoteListView>
    {
        /// <summary>
        /// The type is written with its full namespace because, inside
        /// PELDEBEX.ServerCluster.Module, a bare Entity would bind to the
        /// PELDEBEX.ServerCluster.Entity namespace rather than this type; the same holds for
        /// HasRelation and LoadAllListView.
        /// </summary>
        IList<PELDEBEX.ServerCluster.Object.Entity> LoadAllRelatedEntities(Guid itemId);
        bool HasRelation(PELDEBEX.ServerCluster.Object.Entity entity, Guid itemId);
        /// <summary>
        /// Takes the list-view type that LoadAllListView returns, so rows from that listing can be
        /// passed straight back without converting them to Note.
        /// </summary>
        void Delete(IList<NoteListView> noteListViews);
        ListResponse<NoteListView> LoadAllListView(PELDEBEX.ServerCluster.Object.Entity entity, bool deepView, PageSortFilter pageSortFilter);
    }

    /// <summary>
    /// The link interfaces from here down build on IObjectDao and IObjectHistoryService, whereas
    /// Note above uses the entity-level bases.
    /// </summary>
    public interface INoteToCalendarDao : IObjectDao<NoteToCalendar>
    {
    }

    public interface INoteToCalendarHistoryDao : IObjectHistoryDao<NoteToCalendarHistory>
    {
    }

    public interface INoteToCalendarHistoryService : IObjectHistoryService<NoteToCalendarHistory>
    {
    }

    public interface INoteToCategoryDao : IObjectDao<NoteToCategory>
    {
    }

    public interface INoteToCategoryHistoryDao : IObjectHistoryDao<NoteToCategoryHistory>
    {
    }

    public interface INoteToCategoryHistoryService : IObjectHistoryService<NoteToCategoryHistory>
    {
    }

    public interface INoteToCompanyDao : IObjectDao<NoteToCompany>
    {
    }

    public interface INoteToCompanyHistoryDao : IObjectHistoryDao<NoteToCompanyHistory>
    {
    }

    public interface INoteToCompanyHistoryService : IObjectHistoryService<NoteToCompanyHistory>
    {
    }

    public interface INoteToContactDao : IObjectDao<NoteToContact>
    {
    }

    public interface INoteToContactHistoryDao : IObjectHistoryDao<NoteToContactHistory>
    {
    }

    public interface INoteToContactHistoryService : IObjectHistoryService<NoteToContactHistory>
    {
    }

    public interface INoteToDocumentDao : IObjectDao<NoteToDocument>
    {
    }

    public interface INoteToDocumentHistoryDao : IObjectHistoryDao<NoteToDocumentHistory>
    {
    }

    public interface INoteToDocumentHistoryService : IObjectHistoryService<NoteToDocumentHistory>
    {
    }

    public interface INoteToEmailDao : IObjectDao<NoteToEmail>
    {
    }

    public interface INoteToEmailHistoryDao : IObjectHistoryDao<NoteToEmailHistory>
    {
    }

    public interface INoteToEmailHistoryService : IObjectHistoryService<NoteToEmailHistory>
    {
    }

    public interface INoteToInvoiceDao : IObjectDao<NoteToInvoice>
    {
    }

    public interface INoteToInvoiceHistoryDao : IObjectHistoryDao<NoteToInvoiceHistory>
    {
    }

    public interface INoteToInvoiceHistoryService : IObjectHistoryService<NoteToInvoiceHistory>
    {
    }

    public interface INoteToPhoneDao : IObjectDao<NoteToPhone>
    {
    }

    public interface INoteToPhoneHistoryDao : IObjectHistoryDao<NoteToPhoneHistory>
    {
    }

    public interface INoteToPhoneHistoryService : IObjectHistoryService<NoteToPhoneHistory>
    {
    }

    public interface INoteToProjectDao : IObjectDao<NoteToProject>
    {
    }

    public interface INoteToProjectHistoryDao : IObjectHistoryDao<NoteToProjectHistory>
    {
    }

    public interface INoteToProjectHistoryService : IObjectHistoryService<NoteToProjectHistory>
    {
    }

    /// <summary>
    /// NoteType follows the same DAO, history DAO and history service pattern as the links, with an
    /// extra service built on IPropertyObjectService at the end.
    /// </summary>
    public interface INoteTypeDao : IObjectDao<NoteType>
    {
    }

    public interface INoteTypeHistoryDao : IObjectHistoryDao<NoteTypeHistory>
    {
    }

    public interface INoteTypeHistoryService : IObjectHistoryService<NoteTypeHistory>
    {
    }

    public interface INoteTypeService : IPropertyObjectService<NoteType>
    {
    }
}
