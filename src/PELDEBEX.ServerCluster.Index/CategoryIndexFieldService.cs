/*
 * Builds a fixed table of category index fields, keyed by field name, once per process in the
 * static constructor, and hands that one shared table to every caller of GetIndexFieldInfos. Each
 * entry pairs a name with an index mode, a value type and a boolean flag. IndexUtils.AddFields
 * then extends the table with the names the search side reads. Indexing code such as
 * CategoryIndexService looks entries up by these exact key strings, so the keys here and there
 * must stay in step.
 */
using System;
using System.Collections.Generic;
namespace PELDEBEX.ServerCluster.Index
{
	public class CategoryIndexFieldService : IIndexFieldService
	{
		/// <summary>
		/// Set once, at the end of the static constructor, and never reassigned; all instances
		/// share it.
		/// </summary>
		private static readonly IReadOnlyDictionary<string, IndexFieldInfo> AllFields;
		static CategoryIndexFieldService() 
		{
			// Dictionary.Add throws on a duplicate key, so every FieldName added below must be
			// distinct or the type fails to initialize on first use.
			var fields = new Dictionary<string, IndexFieldInfo>();
			IndexFieldInfo indexFieldBase = new IndexFieldInfo("Id", IndexType.NotAnalyzed, IndexFieldType.String, true);
			fields.Add(indexFieldBase.FieldName, indexFieldBase);
			IndexFieldInfo indexFieldName = new IndexFieldInfo("CateName", IndexType.Analyzed, IndexFieldType.String, true);
			fields.Add(indexFieldName.FieldName, indexFieldName);
			// CateNameLower, Permission and Accessors are the only entries here whose last flag is
			// false.
			IndexFieldInfo indexFieldNameLower = new IndexFieldInfo("CateNameLower", IndexType.NotAnalyzed, IndexFieldType.String, false);
			fields.Add(indexFieldNameLower.FieldName, indexFieldNameLower);
			// CatePath and CateComment are the only fields here with IndexType.No; all others are
			// Analyzed or NotAnalyzed.
			IndexFieldInfo indexFieldPath = new IndexFieldInfo("CatePath", IndexType.No, IndexFieldType.String, true);
			fields.Add(indexFieldPath.FieldName, indexFieldPath);
			IndexFieldInfo indexFieldComment = new IndexFieldInfo("CateComment", IndexType.No, IndexFieldType.String, true);
			fields.Add(indexFieldComment.FieldName, indexFieldComment);
			IndexFieldInfo indexFieldCreatedOn = new IndexFieldInfo("CreatedOn", IndexType.NotAnalyzed, IndexFieldType.DateTime, true);
			fields.Add(indexFieldCreatedOn.FieldName, indexFieldCreatedOn);
			IndexFieldInfo indexFieldModifiedOn = new IndexFieldInfo("ModifiedOn", IndexType.NotAnalyzed, IndexFieldType.DateTime, true);
			fields.Add(indexFieldModifiedOn.FieldName, indexFieldModifiedOn);
			IndexFieldInfo indexFieldCreatorName = new IndexFieldInfo("CreatorName", IndexType.Analyzed, IndexFieldType.String, true);
			fields.Add(indexFieldCreatorName.FieldName, indexFieldCreatorName);
			IndexFieldInfo indexFieldModifierName = new IndexFieldInfo("LastModifierName", IndexType.Analyzed, IndexFieldType.String, true);
			fields.Add(indexFieldModifierName.FieldName, indexFieldModifierName);
			IndexFieldInfo indexFieldPermission = new IndexFieldInfo("Permission", IndexType.Analyzed, IndexFieldType.String, false);
			fields.Add(indexFieldPermission.FieldName, indexFieldPermission);
			IndexFieldInfo indexFieldAccessors = new IndexFieldInfo("Accessors", IndexType.Analyzed, IndexFieldType.String, false);
			fields.Add(indexFieldAccessors.FieldName, indexFieldAccessors);
			// The fields under the names that the search reads, as the company's of the same names.
			IndexUtils.AddFields(fields, new Dictionary<string, string>
			{
				["Id"] = Search.FieldNames.IndexFields.Id, ["CateName"] = Search.FieldNames.IndexFields.Name, ["CateNameLower"] = "fTitle", ["CatePath"] = "fPath",
				["CateComment"] = "fComments", ["CreatedOn"] = Search.FieldNames.IndexFields.CreatedOn, ["ModifiedOn"] = Search.FieldNames.IndexFields.LastModified,
				["CreatorName"] = "fOwner", ["LastModifierName"] = "fModifiedBy", ["Permission"] = Search.FieldNames.IndexFields.Permission,
				["Accessors"] = Search.FieldNames.IndexFields.SearchText
			});
			// Assigned only after all entries and the search-name mappings are in place; the
			// static constructor finishes before any use of the type, so callers never see a
			// partial table.
			AllFields = fields;
		}
		/// <summary>
		/// Returns the shared static dictionary itself, not a copy, typed as read-only.
		/// </summary>
		public IReadOnlyDictionary<string, IndexFieldInfo> GetIndexFieldInfos()
		{
			return AllFields;
		}
	}
}
