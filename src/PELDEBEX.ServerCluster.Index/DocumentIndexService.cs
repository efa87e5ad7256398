/*
 * Builds search-index entries for documents. LoadAll fetches the documents due for indexing and,
 * for each one with a non-empty permission string, collects name, version, size, dates,
 * first-version and last check-in contacts, relations, comment text and an author into an
 * IndexInfo. The author comes from a contact column on the document, named by the ModifiedBy
 * contact meta, and falls back to the matching column on the document's project. Comment text is
 * read from an MHT file under the depot's primary path. Documents without permission go to
 * UpdateIndexFields instead of the result, and an error on one document is logged without stopping
 * the rest.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using PELDEBEX.ServerCluster.Database;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.MetaData;
using PELDEBEX.Utils.Common;
using PELDEBEX.Utils.Mail;
using Microsoft.Extensions.Logging;
using PELDEBEX.ServerCluster.Document;
using System.IO;
using PELDEBEX.ServerCluster.Depot;
using PELDEBEX.ServerCluster.Entity;
using PELDEBEX.ServerCluster.Search;
using static PELDEBEX.ServerCluster.Search.FieldNames;
using System.Text;

namespace PELDEBEX.ServerCluster.Index;

public class DocumentIndexService : IndexService
{
    private static readonly ILogger _logger = AppLogger.CreateLogger(MethodBase.GetCurrentMethod()?.DeclaringType);

    private readonly IDepotService _depotService;
    private readonly IPermissionDao _permissionDao;
    /// <summary>
    /// Supplies the field definitions, keyed by field name, that every IndexField built in LoadAll
    /// is looked up from.
    /// </summary>
    private readonly IIndexFieldService _documentIndexFieldService;
    private readonly IContactMetaService _contactMetaService;
    private readonly IProjectMetaService _projectMetaService;

    public DocumentIndexService(IDepotService depotService, IPermissionDao permissionDao, IIndexFieldService documentIndexFieldService, IContactMetaService contactMetaService, IProjectMetaService projectMetaService)
    {
        _depotService = depotService;
        _permissionDao = permissionDao;
        _documentIndexFieldService = documentIndexFieldService;
        _contactMetaService = contactMetaService;
        _projectMetaService = projectMetaService;
    }

    protected override ResultType Type => ResultType.Doc;        
    


    /// <summary>
    /// Opens one MD access for the whole run and reuses it for every per-document query. Only
    /// documents that produced an IndexInfo are returned, and Sleep is called after every document,
    /// including one that threw.
    /// </summary>
    public override IList<IndexInfo> LoadAll(DBIndexUpdateMethod indexUpdate)
    {
        // The author column names are resolved once, before the loop. The contact meta is matched
        // on Name and the project meta on Description, both against ModifiedBy. If either meta is
        // missing, its column name stays null and the matching author lookup returns null without
        // querying.
        var contactMetas = _contactMetaService.LoadAll();
        var projectMetas = _projectMetaService.LoadAll();
        var contactMeta = contactMetas.FirstOrDefault(m => m.Name.EqualsInvariant(SysField.ModifiedBy.ToString()));
        var projectMeta = projectMetas.FirstOrDefault(m => m.Description.EqualsInvariant(SysField.ModifiedBy.ToString()));
        var contactColumnName = contactMeta?.ColumnName;
        var projectColumnName = projectMeta?.ColumnName;
        
        using (var e = Access.NewAccess(ModuleStrings.MD))
        {
            var result = new List<IndexInfo>();
            IList<DocumentIndex> docs = DocumentOps.GetDocumentsForIndex(e, indexUpdate );
            foreach (var file in docs)
            {
                try
                {
                    var indexInfo = new IndexInfo();
                    string permission = _permissionDao.GetPermission(ItemType.Document, file.Id);

                    // Fetched for each document and indexed below by field-name constants,
                    // including SysField.ModifiedBy converted to a string key.
                    var fieldInfos = _documentIndexFieldService.GetIndexFieldInfos();
                 
                    string author = GetAuthor(e, file.Id, contactColumnName);
                    
                    // fallback to project
                    if (string.IsNullOrWhiteSpace(author))
                        author = GetProjectAuthor(e, file.Id, projectColumnName);

                    // Suggestion text example: name "a.pdf", no comment and author "B" give
                    // "a.pdf" and "B" on separate lines.
                    string text = GetIndexContent(file, author);
                      
                    // A null permission and an empty permission both fail this test and send the
                    // document to the else branch.
                    if (permission?.Length > 0)
                    {
                        string relations = IndexUtils.GetRelations(ItemType.Document, file.Id);
                        var checkInContact = ContactOps.ReadSystemContactByUserId(e, file.CheckInUserId);
                        string checkInContactString = checkInContact?.ToString();
                        // The Author field gets the contact who checked in the first version. The
                        // ModifiedBy field below carries the author looked up from the contact
                        // column.
                        Guid firstVersionId = DocumentOps.GetFirstVersionId(e, file.Id);
                        var firstVersionInfo = PELDEBEX.ServerCluster.Database.EntityDao<PELDEBEX.ServerCluster.Document.Version>.Read(e, firstVersionId);
                        var firstVersionContact = ContactOps.ReadSystemContactByUserId(e, firstVersionInfo.CheckInUserId);                               
                        string fvStr = firstVersionContact?.ToString();

                        var extension = System.IO.Path.GetExtension(file.Name);
                        var comments = GetComments(file);

                        indexInfo.Fields.Add(new IndexField(fieldInfos[IndexFields.Id], file.Id));                     
                        indexInfo.Fields.Add(new IndexField(fieldInfos[IndexFields.Name], file.Name));
                        indexInfo.Fields.Add(new IndexField(fieldInfos[IndexFields.Extension], extension));
                        indexInfo.Fields.Add(new IndexField(fieldInfos[IndexFields.VersionLabel], file.VersionLabel));
                        indexInfo.Fields.Add(new IndexField(fieldInfos[IndexFields.Size], file.Size));
                        indexInfo.Fields.Add(new IndexField(fieldInfos[IndexFields.DateCreated], file.CreatedOn));
                        indexInfo.Fields.Add(new IndexField(fieldInfos[IndexFields.LastModified], file.ModifiedOn));
                        indexInfo.Fields.Add(new IndexField(fieldInfos[DocumentFields.Author], fvStr));
                        indexInfo.Fields.Add(new IndexField(fieldInfos[DocumentFields.LastCheckIn], checkInContactString));
                        // The Content field holds only the comment text, which is null when the
                        // document has no readable comment file.
                        indexInfo.Fields.Add(new IndexField(fieldInfos[IndexFields.Content], comments));
                        indexInfo.Fields.Add(new IndexField(fieldInfos[IndexFields.Relations], relations));
                        indexInfo.Fields.Add(new IndexField(fieldInfos[IndexFields.Permission], permission));
                        indexInfo.Fields.Add(new IndexField(fieldInfos[IndexFields.SuggestionField], text));
                        indexInfo.Fields.Add(new IndexField(fieldInfos[SysField.ModifiedBy.ToString()], author));
                               
                        result.Add(indexInfo);
                    }
                    
                    else
                        UpdateIndexFields(file.Id);  // its basically like waiting for the next round before indexing it
                }
                
                catch (Exception ex)
                {
                    // Catching here keeps one failing document from ending the loop. That document
                    // is neither added to the result nor passed to UpdateIndexFields.
                    _logger.LogError(ex, "DocumentIndexService: LoadAll Error");                   
                }

                Sleep();
            }

            return result;
        }
    }

    /// <summary>
    ///  gets author from document contact field
    /// </summary>
    string GetAuthor(Access e, Guid entityId, string columnName)
    {
        // Returns null without querying when the column name is blank, the id is empty or the name
        // fails IsSafeColumnName.
        if (string.IsNullOrWhiteSpace(columnName))
            return null;

        if (entityId == Guid.Empty)
            return null;

        if (!IsSafeColumnName(columnName))
            return null;

        // The inner select reads the contact id held in the named column of the document row, and
        // the outer select turns that id into the contact's name.
        var s5 = $"SELECT name FROM contact where id = (SELECT ( {columnName} ) from document where id = @id)";
       
        var p5 = new Parameters();

        p5.Add("@id", entityId);

        e.Query(s5, p5);

        using (var reader = e.Connection.ADOReader)
        {                               
            string author = null;
            // Only the first row is read. No row, or a DB null name, leaves the result null.
            while (reader.Read())
            {                               
                author = reader["name"] == DBNull.Value ? null : (string)reader["name"];     

                break;
            }      
            return author;
        }            
    }

    /// <summary>
    ///  fall back on project contact field for author
    /// </summary>
    string GetProjectAuthor(Access e, Guid entityId, string columnName)
    {
        if (string.IsNullOrWhiteSpace(columnName))
            return null;

        if (entityId == Guid.Empty)
            return null;

        if (!IsSafeColumnName(columnName))
            return null;

        // Same lookup as GetAuthor, one level up: the document id leads to its project_id, then to
        // the named column on that project row, then to the contact name.
        var s5 = $"SELECT name FROM contact where id = (SELECT ( {columnName} ) from project where id = (select project_id from document where id = @id))";
       
        var p5 = new Parameters();

        p5.Add("@id", entityId);

        e.Query(s5, p5);

        using (var reader = e.Connection.ADOReader)
        {                               
            string author = null;
            while (reader.Read())
            {                               
                author = reader["name"] == DBNull.Value ? null : (string)reader["name"];     

                break;
            }      
            return author;
        }            
    }

    /// <summary>
    /// Opens its own MD access just for this query of the ids of documents that need indexing.
    /// </summary>
    protected override IList<Guid> GetAllRequireIndexIds()
    {
        using (var md = Access.NewAccess(ModuleStrings.MD))
            return DocumentOps.GetAllRequireIndexDocumentIdsQuery(md);
    }
          

    #region non interface

    string GetComments(DocumentIndex file)
    {           
        // Returns null when there is no comment depot, the depot has no listed path or the comment
        // file is missing.
        string content = null;
        Guid depotId = file.CommentDepotId;
        if (depotId != Guid.Empty)
        {
            string depotPath = GetDepotPath(depotId);
            // The leading backslash is trimmed so Path.Combine does not treat the comment path as
            // rooted and drop the depot path.
            string path = Path.Combine(depotPath, file.CommentPath.TrimStart('\\'));
            // An unknown depot gives an empty depotPath, which this length check rejects even if
            // the bare relative path happens to exist.
            if (depotPath.Length > 0 && File.Exists(path))
            {
                content = MhtUtils.GetTextBodyFromMhtFile(path);
            }
        }
        return content;
    }

    #endregion

    /// <summary>
    /// Builds the suggestion text: the file name, then the comment if it is non-empty, then each
    /// extra string on its own line. A null extra string adds an empty line.
    /// </summary>
    string GetIndexContent(DocumentIndex file, params string[] strs)
    {
        var content = new StringBuilder();
        content.AppendLine(file.Name);

        var comment = GetComments(file);
        if (!string.IsNullOrEmpty(comment))
        {
            content.AppendLine(comment);
        }

        foreach (var str in strs)
        {
            content.AppendLine(str);
        }

        return content.ToString();
    }

    /// <summary>
    /// Opens a separate MD access for each call, apart from the one LoadAll holds open.
    /// </summary>
    public override void UpdateIndexFields(Guid entityId)
    {
        using (var md = Access.NewAccess(ModuleStrings.MD))
            DocumentOps.UpdateIndexField(md, entityId);
    }

    #region helpers

    string GetDepotPath(Guid depotId)
    {
        // Linear scan over the listed depots, where the first depot with a matching id wins.
        foreach (var depot in _depotService.ListDepots())
        {
            if (depot.Id == depotId)
                return depot.PrimaryPath;
        }
        _logger.LogDebug("GetDepotPath is null for depot {DepotId}:", depotId);
        // Returns an empty string rather than null, so GetComments can test Length without a null
        // check.
        return string.Empty;
    }

    /// <summary>
    /// GetAuthor and GetProjectAuthor splice the column name into the SQL text rather than binding
    /// it, so any character other than a letter, digit or underscore rejects the name. An empty
    /// name would pass, but the blank check runs before this one.
    /// </summary>
    static bool IsSafeColumnName(string columnName)
    {
        foreach (var ch in columnName)
        {
            if (!char.IsLetterOrDigit(ch) && ch != '_')
                return false;
        }
        return true;
    }

    #endregion
}
