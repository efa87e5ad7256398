/*
 * Supplies the fixed part of the company index field table, built once in a static constructor,
 * together with the company metadata loaded from ICompanyMetaService. GetStaticIndexFieldInfos
 * returns the shared table and GetMetas returns companyMetaService.LoadAll(false). How the two are
 * combined is decided by the base class EntityIndexFieldService<CompanyMeta>. Several keys, such
 * as CateName, CateNameLower and CateComment, reuse the names from the category table. After the
 * entries are added, every name is mapped to a search-side name, starting from IndexUtils.Prefixed
 * over EntityField and overriding four of them.
 */
using System.Collections.Generic;
using PELDEBEX.ServerCluster.MetaData;
namespace PELDEBEX.ServerCluster.Index
{
	public class CompanyIndexFieldService : EntityIndexFieldService<CompanyMeta>
	{
		/// <summary>
		/// Read only by GetMetas; set once by the instance constructor.
		/// </summary>
		private readonly ICompanyMetaService companyMetaService;
		/// <summary>
		/// One table for the whole process, built by the static constructor and shared by every
		/// instance.
		/// </summary>
		private static readonly IReadOnlyDictionary<string, IndexFieldInfo> AllFields;
		static CompanyIndexFieldService()
		{
			// Dictionary.Add throws on a repeated FieldName, which would fail type initialization,
			// so each name below must be unique.
			var fields = new Dictionary<string, IndexFieldInfo>();
			IndexFieldInfo indexFieldBase = new IndexFieldInfo("Id", IndexType.NotAnalyzed, IndexFieldType.String, true);
			fields.Add(indexFieldBase.FieldName, indexFieldBase);
			IndexFieldInfo indexFieldName = new IndexFieldInfo("CateName", IndexType.Analyzed, IndexFieldType.String, true);
			fields.Add(indexFieldName.FieldName, indexFieldName);
			// Unlike the category table, CateNameLower here has its last flag set to true.
			IndexFieldInfo indexFieldNameLower = new IndexFieldInfo("CateNameLower", IndexType.NotAnalyzed, IndexFieldType.String, true);
			fields.Add(indexFieldNameLower.FieldName, indexFieldNameLower);
			IndexFieldInfo indexFieldAlias = new IndexFieldInfo("CompanyAlias", IndexType.Analyzed, IndexFieldType.String, true);
			fields.Add(indexFieldAlias.FieldName, indexFieldAlias);
			IndexFieldInfo indexFieldAliasLower = new IndexFieldInfo("CompanyAliasLower", IndexType.Analyzed, IndexFieldType.String, true);
			fields.Add(indexFieldAliasLower.FieldName, indexFieldAliasLower);
			IndexFieldInfo indexFieldExtraA = new IndexFieldInfo("CompanyFieldA", IndexType.Analyzed, IndexFieldType.String, true);
			fields.Add(indexFieldExtraA.FieldName, indexFieldExtraA);
			IndexFieldInfo indexFieldGroup = new IndexFieldInfo("CompanyGroup", IndexType.Analyzed, IndexFieldType.String, true);
			fields.Add(indexFieldGroup.FieldName, indexFieldGroup);
			IndexFieldInfo indexFieldGroupLower = new IndexFieldInfo("CompanyGroupLower", IndexType.NotAnalyzed, IndexFieldType.String, true);
			fields.Add(indexFieldGroupLower.FieldName, indexFieldGroupLower);
			IndexFieldInfo indexFieldInitial = new IndexFieldInfo("CompanyInitial", IndexType.Analyzed, IndexFieldType.String, true);
			fields.Add(indexFieldInitial.FieldName, indexFieldInitial);
			IndexFieldInfo indexFieldLevel = new IndexFieldInfo("CompanyLevel", IndexType.Analyzed, IndexFieldType.String, true);
			fields.Add(indexFieldLevel.FieldName, indexFieldLevel);
			IndexFieldInfo indexFieldNature = new IndexFieldInfo("CompanyNature", IndexType.Analyzed, IndexFieldType.String, true);
			fields.Add(indexFieldNature.FieldName, indexFieldNature);
			IndexFieldInfo indexFieldSource = new IndexFieldInfo("CompanySource", IndexType.Analyzed, IndexFieldType.String, true);
			fields.Add(indexFieldSource.FieldName, indexFieldSource);
			IndexFieldInfo indexFieldConvertTime = new IndexFieldInfo("CompanyConvertTime", IndexType.Analyzed, IndexFieldType.String, true);
			fields.Add(indexFieldConvertTime.FieldName, indexFieldConvertTime);
			IndexFieldInfo indexFieldPhoneNumber = new IndexFieldInfo("CompanyPhoneNumber", IndexType.Analyzed, IndexFieldType.String, true);
			fields.Add(indexFieldPhoneNumber.FieldName, indexFieldPhoneNumber);
			IndexFieldInfo indexFieldCountry = new IndexFieldInfo("CompanyCountry", IndexType.Analyzed, IndexFieldType.String, true);
			fields.Add(indexFieldCountry.FieldName, indexFieldCountry);
			IndexFieldInfo indexFieldCategory = new IndexFieldInfo("CompanyCategory", IndexType.Analyzed, IndexFieldType.String, true);
			fields.Add(indexFieldCategory.FieldName, indexFieldCategory);
			IndexFieldInfo indexFieldProvince = new IndexFieldInfo("CompanyProvince", IndexType.Analyzed, IndexFieldType.String, true);
			fields.Add(indexFieldProvince.FieldName, indexFieldProvince);
			IndexFieldInfo indexFieldCity = new IndexFieldInfo("CompanyCity", IndexType.Analyzed, IndexFieldType.String, true);
			fields.Add(indexFieldCity.FieldName, indexFieldCity);
			IndexFieldInfo indexFieldDistrict = new IndexFieldInfo("CompanyDistrict", IndexType.Analyzed, IndexFieldType.String, true);
			fields.Add(indexFieldDistrict.FieldName, indexFieldDistrict);
			IndexFieldInfo indexFieldPostCode = new IndexFieldInfo("CompanyPostCode", IndexType.Analyzed, IndexFieldType.String, true);
			fields.Add(indexFieldPostCode.FieldName, indexFieldPostCode);
			IndexFieldInfo indexFieldAddress = new IndexFieldInfo("CompanyAddress", IndexType.Analyzed, IndexFieldType.String, true);
			fields.Add(indexFieldAddress.FieldName, indexFieldAddress);
			IndexFieldInfo indexFieldStreet = new IndexFieldInfo("CompanyStreet", IndexType.Analyzed, IndexFieldType.String, true);
			fields.Add(indexFieldStreet.FieldName, indexFieldStreet);
			IndexFieldInfo indexFieldExtraB = new IndexFieldInfo("CompanyFieldB", IndexType.Analyzed, IndexFieldType.String, true);
			fields.Add(indexFieldExtraB.FieldName, indexFieldExtraB);
			IndexFieldInfo indexFieldComment = new IndexFieldInfo("CateComment", IndexType.Analyzed, IndexFieldType.String, true);
			fields.Add(indexFieldComment.FieldName, indexFieldComment);
			IndexFieldInfo indexFieldExtraC = new IndexFieldInfo("CompanyFieldC", IndexType.Analyzed, IndexFieldType.String, true);
			fields.Add(indexFieldExtraC.FieldName, indexFieldExtraC);
			// LinkmanOn, CreatedOn and ModifiedOn are the only DateTime fields in this table, and
			// all three are NotAnalyzed.
			IndexFieldInfo indexFieldLinkmanOn = new IndexFieldInfo("LinkmanOn", IndexType.NotAnalyzed, IndexFieldType.DateTime, true);
			fields.Add(indexFieldLinkmanOn.FieldName, indexFieldLinkmanOn);
			IndexFieldInfo indexFieldCreatedOn = new IndexFieldInfo("CreatedOn", IndexType.NotAnalyzed, IndexFieldType.DateTime, true);
			fields.Add(indexFieldCreatedOn.FieldName, indexFieldCreatedOn);
			IndexFieldInfo indexFieldModifiedOn = new IndexFieldInfo("ModifiedOn", IndexType.NotAnalyzed, IndexFieldType.DateTime, true);
			fields.Add(indexFieldModifiedOn.FieldName, indexFieldModifiedOn);
			IndexFieldInfo indexFieldCreatorName = new IndexFieldInfo("CreatorName", IndexType.Analyzed, IndexFieldType.String, true);
			fields.Add(indexFieldCreatorName.FieldName, indexFieldCreatorName);
			IndexFieldInfo indexFieldModifierName = new IndexFieldInfo("LastModifierName", IndexType.Analyzed, IndexFieldType.String, true);
			fields.Add(indexFieldModifierName.FieldName, indexFieldModifierName);
			// OwnerName, Permission and Accessors are the only entries here whose last flag is
			// false.
			IndexFieldInfo indexFieldOwnerName = new IndexFieldInfo("OwnerName", IndexType.Analyzed, IndexFieldType.String, false);
			fields.Add(indexFieldOwnerName.FieldName, indexFieldOwnerName);
			IndexFieldInfo indexFieldPermission = new IndexFieldInfo("Permission", IndexType.Analyzed, IndexFieldType.String, false);
			fields.Add(indexFieldPermission.FieldName, indexFieldPermission);
			IndexFieldInfo indexFieldAccessors = new IndexFieldInfo("Accessors", IndexType.Analyzed, IndexFieldType.String, false);
			fields.Add(indexFieldAccessors.FieldName, indexFieldAccessors);
			// The fields under the names that the search reads and sorts by: "f" and the name that CompanyIndexService gives
			// each (EntityField), except these.
			var names = IndexUtils.Prefixed(typeof(EntityField));
			// Indexer assignment replaces the prefixed default for this key. Without it,
			// SortedName would map to "f" plus its own name instead of "fTitle".
			names[EntityField.SortedName] = "fTitle";
			// ModifiedOn, AccessPermission and Content map to the same Search.FieldNames constants
			// that the category table uses for ModifiedOn, Permission and Accessors. Both entity
			// kinds therefore feed those shared search fields.
			names[EntityField.ModifiedOn] = Search.FieldNames.IndexFields.LastModified;
			names[EntityField.AccessPermission] = Search.FieldNames.IndexFields.Permission;
			names[EntityField.Content] = Search.FieldNames.IndexFields.SearchText;
			// Must run after the four overrides so AddFields receives the final names.
			IndexUtils.AddFields(fields, names);
			// Published last, once every entry and mapping is in place.
			AllFields = fields;
		}
		/// <summary>
		/// Only stores the service; the static table is built separately and does not depend on it.
		/// </summary>
		public CompanyIndexFieldService(ICompanyMetaService companyMetaService)
		{
			this.companyMetaService = companyMetaService;
		}
		/// <summary>
		/// Every instance returns the same shared dictionary, not a copy.
		/// </summary>
		protected override IReadOnlyDictionary<string, IndexFieldInfo> GetStaticIndexFieldInfos()
		{
			return AllFields;
		}
		protected override IEnumerable<CompanyMeta> GetMetas()
		{
			// Calls LoadAll on each request; nothing is cached in this class.
			return companyMetaService.LoadAll(false);
		}
	}
}
