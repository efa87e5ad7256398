/*
 * Two entity services, for documents and for e-mails, each pass their DAO, index DAO, query
 * service and clock to the shared EntityService base. Each also supplies the projection from
 * entity to list view. The projections are expression trees, so they can be composed into queries
 * instead of being run only as compiled code.
 */
using System;
using System.Linq.Expressions;
using PELDEBEX.ServerCluster.Entity;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Module
{
    /// <summary>
    /// The document service behind the document controller.
    /// </summary>
    public class DocumentService : EntityService<Document, DocumentListView, DocumentIndex>, IDocumentService
    {
        public DocumentService(IDocumentDao documentDao, IIndexDao indexDao, IQueryService queryService, IDateTime dateTime)
            : base(documentDao, indexDao, queryService, dateTime)
        {
        }

        protected override Expression<Func<Document, DocumentListView>> EntityToListView()
        {
            // Only the listed members are set; any other DocumentListView member keeps its
            // default, so a list row carries just name, size, id, version, owner and audit fields.
            return entity => new DocumentListView
            {
                Id = entity.Id,
                Version = entity.Version,
                Name = entity.Name,
                Size = entity.Size,
                CreatedBy = entity.CreatedBy,
                CreatedOn = entity.CreatedOn,
                ModifiedBy = entity.ModifiedBy,
                ModifiedOn = entity.ModifiedOn,
                OwnerId = entity.OwnerId,
            };
        }
    }

    /// <summary>
    /// The e-mail service behind the e-mail controller.
    /// </summary>
    public class EmailService : EntityService<Email, EmailListView, EmailIndex>, IEmailService
    {
        public EmailService(IEmailDao emailDao, IIndexDao indexDao, IQueryService queryService, IDateTime dateTime)
            : base(emailDao, indexDao, queryService, dateTime)
        {
        }

        protected override Expression<Func<Email, EmailListView>> EntityToListView()
        {
            // E-mail rows carry the subject plus id, version, owner and audit fields; anything
            // else on EmailListView stays at its default.
            return entity => new EmailListView
            {
                Id = entity.Id,
                Version = entity.Version,
                Subject = entity.Subject,
                CreatedBy = entity.CreatedBy,
                CreatedOn = entity.CreatedOn,
                ModifiedBy = entity.ModifiedBy,
                ModifiedOn = entity.ModifiedOn,
                OwnerId = entity.OwnerId,
            };
        }
    }
}
