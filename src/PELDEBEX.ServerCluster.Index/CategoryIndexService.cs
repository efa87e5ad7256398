/*
 * Loads the categories that need indexing and turns each into an IndexInfo document, whose fields
 * come from the table supplied by the injected IIndexFieldService. It also reports the IDs of
 * categories to remove from the index. LoadAll opens one Access for the whole pass and fetches
 * each category's permission. A category with a null or empty permission gets no document;
 * UpdateIndexFields is called for it instead, opening a second Access. A failure on one category
 * is logged and skipped, and Sleep runs after every category, whatever its outcome.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Microsoft.Extensions.Logging;
using PELDEBEX.ServerCluster.Database;
using PELDEBEX.ServerCluster.Entity;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Search;
using PELDEBEX.Utils.Common;
namespace PELDEBEX.ServerCluster.Index
{
	public class CategoryIndexService : IndexService
	{
		/// <summary>
		/// The logger is named after the declaring type, found by reflection when the type is
		/// initialized.
		/// </summary>
		private static readonly ILogger Log = AppLogger.CreateLogger(System.Reflection.MethodBase.GetCurrentMethod()?.DeclaringType);
		private readonly IPermissionDao permissionDao;
		private readonly IIndexFieldService categoryIndexFieldService;
		public CategoryIndexService(IPermissionDao permissionDao, IIndexFieldService categoryIndexFieldService)
		{
			this.permissionDao = permissionDao;
			this.categoryIndexFieldService = categoryIndexFieldService;
		}
		protected override ResultType Type
		{
			get
			{
				return ResultType.Category;
			}
		}
		public override IList<Guid> LoadAllDeleteIds()
		{
			// The Access lives only for this call and is disposed by using even if the load
			// throws.
			using (var access = Access.NewAccess("LoadAll category"))
			{
				return CategoryOps.LoadAllRequiredDeletedCategories(access);
			}
		}
		public override IList<IndexInfo> LoadAll(DBIndexUpdateMethod indexUpdate)
		{
			using (var access = Access.NewAccess("LoadAll category"))
			{
				var list = new List<IndexInfo>();
				// indexUpdate is passed straight through; CategoryOps alone decides which
				// categories come back.
				var entities = CategoryOps.LoadAllRequiredIndexCategories(access, indexUpdate);
				// Fetched once before the loop. Looking up a key that is missing from the table
				// throws inside the try below, so that category is logged and left out.
				var indexFieldInfos = categoryIndexFieldService.GetIndexFieldInfos();
				foreach (var entity in entities)
				{
					try
					{
						var permission = permissionDao.GetPermission(EntityType.Category, entity.Id, entity.OwnerId);
						// With no permission the category gets no document. UpdateIndexFields then
						// opens its own Access while the outer one is still open.
						if (!string.IsNullOrEmpty(permission))
						{
							var indexInfo = new IndexInfo();
							var collectFields = GetCollectFields(entity);
							indexInfo.Fields.Add(new IndexField(indexFieldInfos["Id"], entity.Id));
							indexInfo.Fields.Add(new IndexField(indexFieldInfos["CateName"], entity.Name));
							// ToLower uses the current culture; a null Name stays null through the
							// ?. operator.
							indexInfo.Fields.Add(new IndexField(indexFieldInfos["CateNameLower"], entity.Name?.ToLower()));
							indexInfo.Fields.Add(new IndexField(indexFieldInfos["CatePath"], entity.Path));
							// The comment is trimmed here but goes into the Accessors text
							// untrimmed.
							indexInfo.Fields.Add(new IndexField(indexFieldInfos["CateComment"], entity.Comment?.Trim()));
							indexInfo.Fields.Add(new IndexField(indexFieldInfos["CreatedOn"], entity.CreatedOn));
							indexInfo.Fields.Add(new IndexField(indexFieldInfos["ModifiedOn"], entity.ModifiedOn));
							// Owner and last modifier IDs are turned into names through
							// IndexUtils.GetUserName.
							indexInfo.Fields.Add(new IndexField(indexFieldInfos["CreatorName"], IndexUtils.GetUserName(entity.OwnerId)));
							indexInfo.Fields.Add(new IndexField(indexFieldInfos["LastModifierName"], IndexUtils.GetUserName(entity.ModifiedBy)));
							indexInfo.Fields.Add(new IndexField(indexFieldInfos["Permission"], permission));
							indexInfo.Fields.Add(new IndexField(indexFieldInfos["Accessors"], collectFields));
							list.Add(indexInfo);
						}
						else
						{
							UpdateIndexFields(entity.Id);
						}
					}
					catch (Exception ex)
					{
						Log.LogError(ex, "CategoryIndexService LoadAll error");
					}
					// Runs for built, skipped and failed categories alike, so every iteration is
					// paced.
					this.Sleep();
				}
				return list;
			}
		}
		public override void UpdateIndexFields(Guid entityId)
		{
			using (var access = Access.NewAccess("LoadAll category"))
			{
				CategoryOps.UpdateIndexField(access, entityId);
			}
		}
		/// <summary>
		/// Name, then Comment, each followed by Environment.NewLine. AppendLine(null) writes only
		/// the newline, so Name "Docs" with a null Comment gives "Docs" plus two newlines.
		/// </summary>
		private static string GetCollectFields(Category category)
		{
			StringBuilder stringBuilder = new StringBuilder();
			stringBuilder.AppendLine(category.Name);
			stringBuilder.AppendLine(category.Comment);
			return stringBuilder.ToString();
		}
	}
}
