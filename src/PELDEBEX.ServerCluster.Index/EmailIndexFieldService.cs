/*
 * Defines a fixed set of sixteen search-index fields for emails, built once in the static
 * constructor into a dictionary keyed by each field's name and handed out unchanged by
 * GetIndexFieldInfos. Each entry sets whether the field is analyzed, its value type and, for most
 * of them, the summary flag.
 */
using System.Collections.Generic;

namespace PELDEBEX.ServerCluster.Index;

public class EmailIndexFieldService : IIndexFieldService
{
    /// <summary>
    /// Shared by all instances; filled once when the type is first used and not changed afterwards.
    /// </summary>
    private static readonly IReadOnlyDictionary<string, IndexFieldInfo> _indexFieldInfos;

    /// <summary>
    /// Dictionary.Add throws on a repeated key. Two field-name constants with the same value would
    /// therefore make the type initializer fail, leaving the type unusable.
    /// </summary>
    static EmailIndexFieldService()
    {
        var indexFieldInfos = new Dictionary<string, IndexFieldInfo>();

        // Id, Date, Size and Location are marked NotAnalyzed, while the address, subject, message
        // and other text fields are Analyzed.
        var id = new IndexFieldInfo(Search.FieldNames.IndexFields.Id, IndexType.NotAnalyzed, IndexFieldType.String,
            isSummary: true);
        indexFieldInfos.Add(id.FieldName, id);

        var emailFrom = new IndexFieldInfo(Search.FieldNames.MailFields.EmailFrom, IndexType.Analyzed, IndexFieldType.String, isSummary: true);
        indexFieldInfos.Add(emailFrom.FieldName, emailFrom);

        var emailTo = new IndexFieldInfo(Search.FieldNames.MailFields.EmailTo, IndexType.Analyzed, IndexFieldType.String, isSummary: true);
        indexFieldInfos.Add(emailTo.FieldName, emailTo);

        // Bcc, MessageDiff, Relations and Permission leave isSummary at the constructor's default
        // instead of passing true.
        var emailBcc = new IndexFieldInfo(Search.FieldNames.MailFields.EmailBcc, IndexType.Analyzed,
            IndexFieldType.String);
        indexFieldInfos.Add(emailBcc.FieldName, emailBcc);

        var message = new IndexFieldInfo(Search.FieldNames.MailFields.Message, IndexType.Analyzed,
            IndexFieldType.String, isSummary: true);
        indexFieldInfos.Add(message.FieldName, message);

        var messageDiff = new IndexFieldInfo(Search.FieldNames.MailFields.MessageDiff, IndexType.Analyzed,
            IndexFieldType.String);
        indexFieldInfos.Add(messageDiff.FieldName, messageDiff);

        // Date and Size are the only fields that are not strings, typed DateTime and Long.
        var date = new IndexFieldInfo(Search.FieldNames.IndexFields.Date, IndexType.NotAnalyzed,
            IndexFieldType.DateTime, isSummary: true);
        indexFieldInfos.Add(date.FieldName, date);

        var emailSubject = new IndexFieldInfo(Search.FieldNames.MailFields.EmailSubject, IndexType.Analyzed,
            IndexFieldType.String, isSummary: true);
        indexFieldInfos.Add(emailSubject.FieldName, emailSubject);

        var size = new IndexFieldInfo(Search.FieldNames.IndexFields.Size, IndexType.NotAnalyzed, IndexFieldType.Long,
            isSummary: true);
        indexFieldInfos.Add(size.FieldName, size);

        var location = new IndexFieldInfo(Search.FieldNames.LocationFields.Location, IndexType.NotAnalyzed,
            IndexFieldType.String, isSummary: true);
        indexFieldInfos.Add(location.FieldName, location);

        var emailCc = new IndexFieldInfo(Search.FieldNames.MailFields.EmailCc, IndexType.Analyzed, IndexFieldType.String,
            isSummary: true);
        indexFieldInfos.Add(emailCc.FieldName, emailCc);

        var programRef = new IndexFieldInfo(Search.FieldNames.RelationFields.ProgramRef, IndexType.Analyzed,
            IndexFieldType.String, isSummary: true);
        indexFieldInfos.Add(programRef.FieldName, programRef);

        var content = new IndexFieldInfo(Search.FieldNames.IndexFields.Content, IndexType.Analyzed,
            IndexFieldType.String, isSummary: true);
        indexFieldInfos.Add(content.FieldName, content);

        var relations = new IndexFieldInfo(Search.FieldNames.IndexFields.Relations, IndexType.Analyzed,
            IndexFieldType.String);
        indexFieldInfos.Add(relations.FieldName, relations);

        var permission = new IndexFieldInfo(Search.FieldNames.IndexFields.Permission, IndexType.Analyzed,
            IndexFieldType.String);
        indexFieldInfos.Add(permission.FieldName, permission);

        var suggestionField = new IndexFieldInfo(Search.FieldNames.IndexFields.SuggestionField, IndexType.Analyzed,
            IndexFieldType.String, isSummary: true);
        indexFieldInfos.Add(suggestionField.FieldName, suggestionField);

        // Exposed only through IReadOnlyDictionary, so callers get no Add method on the shared
        // instance.
        _indexFieldInfos = indexFieldInfos;
    }

    /// <summary>
    /// Returns the same shared dictionary on every call, without building a new one.
    /// </summary>
    public IReadOnlyDictionary<string, IndexFieldInfo> GetIndexFieldInfos() => _indexFieldInfos;
}
