/*
 * Converts categories in both directions between the JalneLix model (CategoryLong, keyed by Guid)
 * and the WordPress model (WordPressCategory, keyed by long), and exposes this to the generic sync
 * pipeline through the two overrides at the end. Each direction maps the creator, the modifier and
 * the shared users through the user pair service, and maps the parent through the category header
 * pair repository. When any of these has no counterpart, the conversion stops with a logged
 * ApplicationException. A non-root parent must also already exist on the WordPress side with a
 * path matching the JalneLix parent, so parents have to be synced before their children.
 */
using System;
using Microsoft.Extensions.Logging;
using PELDEBEX.ServerCluster.Client;
using PELDEBEX.ServerCluster.Entity;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Sync;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
	public class WordPressCategoryConvertService : SyncEntityConvertService<long, CategoryLong, WordPressCategory>,
		IWordPressCategoryConvertService
	{
		#region readonly

		private readonly IWordPressUserPairService _wordPressUserPairService;
		private readonly IWordPressCategoryHeaderPairRepositoryService _categoryHeaderPairRepositoryService;
		private readonly ICategoryService _categoryService;
		private readonly IWordPressCategoryService _categoryExternalService;
		private readonly IDateTime _datetime;
		/// <summary>
		/// A single backslash; in the path rewrites below, Replace removes every backslash in the
		/// string, not only a leading one.
		/// </summary>
		private static readonly string _RootCategoryPath = "\\";
		
		/// <summary>
		/// The logger category is this class, found by reflection while the static fields are being
		/// initialized.
		/// </summary>
		private static readonly ILogger _logger = AppLogger.CreateLogger(System.Reflection.MethodInfo.GetCurrentMethod()?.DeclaringType);

		#endregion

		public WordPressCategoryConvertService(
			IWordPressUserPairService wordPressUserPairService,
			IWordPressCategoryHeaderPairRepositoryService categoryHeaderPairRepositoryService,
			ICategoryService categoryService,
			IWordPressCategoryService categoryExternalService,
			IDateTime datetime)
		{
			_wordPressUserPairService = wordPressUserPairService;
			_categoryHeaderPairRepositoryService = categoryHeaderPairRepositoryService;
			_categoryService = categoryService;
			_categoryExternalService = categoryExternalService;
			_datetime = datetime;
		}
		/// <summary>
		/// Fills a WordPress category from a JalneLix one and returns the given target after
		/// updating it, or a new instance when none is given.
		/// </summary>
		internal WordPressCategory ConvertCategoryToWordPressCategory(
			CategoryLong categoryLong,
			WordPressCategory wordPressCategory = null)
		{
			if (categoryLong.Category == null)
			{
				throw new ApplicationException("JalneLixCategory is null.");
			}

			var wordPressCreatorUserName = _wordPressUserPairService.GetWordPressUserName(categoryLong.Category.CreatedBy);
			var wordPressModifierUserName = _wordPressUserPairService.GetWordPressUserName(categoryLong.Category.ModifiedBy);
			// Both the creator and the last modifier must map to a non-blank WordPress user name,
			// or nothing is converted.
			if (string.IsNullOrWhiteSpace(wordPressCreatorUserName) || string.IsNullOrWhiteSpace(wordPressModifierUserName))
			{
				string message = "Error converting JalneLix Category (" + categoryLong.Category.Name +
				                ") to WordPressCategory. One of the users doesn't have a tie to WordPress.";
				_logger.LogError(LoggerConstants.Wordpress.WordpressLogTemplate, GetType().Name, message);
				throw new ApplicationException(message);
			}
			
			// Creation data and Active status are set only for a new target; an existing WordPress
			// category keeps its own.
			if (wordPressCategory == null)
			{
				wordPressCategory = new WordPressCategory()
				{
					CreatedBy = wordPressCreatorUserName,
					CreatedOn = categoryLong.Category.CreatedOn,
					Status = WordPressStatus.Active,
				};
			}

			// Categories with no parent, or directly under the root, skip the parent mapping, so
			// ParentId on the target is left as it was.
			if (categoryLong.Category.ParentId != Guid.Empty && categoryLong.Category.ParentId != PELDEBEX.ServerCluster.Entity.Constants.RootCategoryId)
			{
				long wordPressParentCategoryId = _categoryHeaderPairRepositoryService.GetExternalId(categoryLong.Category.ParentId);
				// A non-positive external id means the JalneLix parent has no WordPress pair yet.
				if (wordPressParentCategoryId <= 0)
				{
					string message = "Error converting JalneLix Category (" + categoryLong.Category.Name +
					                ") to WordPressCategory. The parent category in JalneLix is not pair up with WordPress. " +
					                $"JalneLixId = {categoryLong.Category.ParentId}";
					_logger.LogError(LoggerConstants.Wordpress.WordpressLogTemplate, GetType().Name, message);
					throw new ApplicationException(message);
				}

				wordPressCategory.ParentId = wordPressParentCategoryId;
				CategoryLong jalneLixParentCategory = _categoryService.Get(categoryLong.Category.ParentId);
				WordPressCategory wordPressParentCategory = _categoryExternalService.GetFromDB(wordPressCategory.ParentId);
				if (wordPressParentCategory == null)
				{
					string message =
						"Error converting JalneLix Category (" + categoryLong.Category.Name +
						") to WordPressCategory. The parent category in WordPress is not updated. " +
						$"WordPressId = {wordPressCategory.ParentId}";
					_logger.LogError(LoggerConstants.Wordpress.WordpressLogTemplate, GetType().Name, message);
					throw new ApplicationException(message);
				}

				// Example: a JalneLix parent path \Docs/Reports loses its backslashes to become
				// Docs/Reports, then turns into Docs\Reports, which must equal the stored
				// WordPress parent path.
				string jalneLixParentPath = jalneLixParentCategory.Category.Path.Replace(_RootCategoryPath, "").Replace("/","\\");
				string wordPressParentPath = wordPressParentCategory.Path;
				if (!jalneLixParentPath.EqualsInvariant(wordPressParentPath))
				{
					string message = "Error converting JalneLix Category (" + categoryLong.Category.Name +
					                ") to WordPressCategory. The parent category in WordPress is out of sync with the JalneLix parent.";
					_logger.LogError(LoggerConstants.Wordpress.WordpressLogTemplate, GetType().Name, message);
					throw new ApplicationException(message);
				}
			}
			// Shared users are rebuilt from scratch, so users removed in JalneLix also disappear
			// from the target; each one must map to a non-zero WordPress user id.
			wordPressCategory.SharedUsers.Clear();
			foreach (Guid userId in categoryLong.SharedToUsers)
			{
				long wordPressUserId = _wordPressUserPairService.GetWordPressUserId(userId);
				if (wordPressUserId == 0)
				{
					string message = $"Error converting JalneLix Category to WordPispressCategory. " +
					                $"Shared to User ({userId}) does not exist or does not have a WordPress tie.";
					_logger.LogError(LoggerConstants.Wordpress.WordpressLogTemplate, GetType().Name, message);
					throw new ApplicationException(message);
				}
				wordPressCategory.SharedUsers.Add(wordPressUserId);
			}

			wordPressCategory.ModifiedBy = wordPressModifierUserName;
			wordPressCategory.ModifiedOn = categoryLong.Category.ModifiedOn;
			// Timestamp records the conversion time in UTC, while ModifiedOn carries over the
			// JalneLix modification time.
			wordPressCategory.Timestamp = _datetime.UtcNow;
			// The same rewrite as for the parent path, applied to the category's own path.
			wordPressCategory.Path = categoryLong.Category.Path.Replace(_RootCategoryPath, "").Replace("/", "\\");
			wordPressCategory.Name = categoryLong.Category.Name;
			wordPressCategory.Comment = categoryLong.Category.Comment;
			return wordPressCategory;
		}
		
		/// <summary>
		/// Fills a JalneLix category from a WordPress one, either updating the given target or
		/// building a new one owned by the mapped creator. Unlike the other direction, a missing
		/// parent resolves to the JalneLix root category, and ModifiedOn is set to the current UTC
		/// time.
		/// </summary>
		internal CategoryLong ConvertWordPressToJalneLix(WordPressCategory wordPressCategory, CategoryLong categoryLong = null)
		{
			
			var jalneLixCreatorUserId = _wordPressUserPairService.GetJalneLixUserId(wordPressCategory.CreatedBy);
			var jalneLixModifierUserId = _wordPressUserPairService.GetJalneLixUserId(wordPressCategory.ModifiedBy);
			// Both user names stored on the WordPress side must map back to a JalneLix user id;
			// Guid.Empty means there is no pair.
			if (jalneLixCreatorUserId == Guid.Empty || jalneLixModifierUserId == Guid.Empty)
			{
				string message = "Error converting JalneLix Category (" + wordPressCategory.Name +
				                ") to WordPressCategory. One of the users doesn't have a tie to WordPress.";
				_logger.LogError(LoggerConstants.Wordpress.WordpressLogTemplate, GetType().Name, message);
				throw new ApplicationException(message);
			}
			
			// A new category takes its owner and creator from the mapped creator, and its creation
			// time from the WordPress Timestamp.
			if (categoryLong == null)
			{
				categoryLong = new CategoryLong()
				{
					Category = new Category()
					{
						OwnerId = jalneLixCreatorUserId,
						CreatedOn = wordPressCategory.Timestamp,
						CreatedBy = jalneLixCreatorUserId
					},
					OwnerEntity = new Object.Entity(Object.EntityType.Category, jalneLixCreatorUserId)
				};
			}
			
			// Any positive ParentId is treated as a WordPress parent that must have a JalneLix
			// pair; zero or a negative value means top level.
			if (wordPressCategory.ParentId > 0)
			{
				Guid jalneLixParentCategory = _categoryHeaderPairRepositoryService.GetJalneLixId(wordPressCategory.ParentId);
				if (jalneLixParentCategory == Guid.Empty)
				{
					string message = "Error converting JalneLix Category (" + wordPressCategory.Name +
					                 ") to JalneLixCategory. Parent Category does not have a tie to JalneLix.";
					_logger.LogError(LoggerConstants.Wordpress.WordpressLogTemplate, GetType().Name, message);
					throw new ApplicationException(message);
				}

				categoryLong.Category.ParentId = jalneLixParentCategory;
				CategoryLong jalneLixParentLongCategory = _categoryService.Get(categoryLong.Category.ParentId);
				WordPressCategory wordPressParentCategory = _categoryExternalService.GetFromDB(wordPressCategory.ParentId);
				if (wordPressParentCategory == null)
				{
					string message =
						"Error converting JalneLix Category (" + wordPressCategory.Name +
						") to JalneLix Category. The parent category in WordPress is not updated. " +
						$"WordPressId = {wordPressCategory.ParentId}";
					_logger.LogError(LoggerConstants.Wordpress.WordpressLogTemplate, GetType().Name, message);
					throw new ApplicationException(message);
				}
				
				// Example: a JalneLix parent path \Docs/Sub gives Docs/Sub, and a WordPress parent
				// path Docs\Sub also gives Docs/Sub; only matching paths let the child convert.
				string jalneLixParentPath = jalneLixParentLongCategory.Category.Path.Replace(_RootCategoryPath, "");
				string wordPressParentPath = wordPressParentCategory.Path.Replace("\\", "/");
				if (!jalneLixParentPath.EqualsInvariant(wordPressParentPath))
				{
					string message = "Error converting JalneLix Category (" + wordPressCategory.Name +
					                 ") to JalneLix Category. The parent category in JalneLix is out of sync with the WordPress parent.";
					_logger.LogError(LoggerConstants.Wordpress.WordpressLogTemplate, GetType().Name, message);
					throw new ApplicationException(message);
				}
			}
			else
			{
				categoryLong.Category.ParentId = PELDEBEX.ServerCluster.Entity.Constants.RootCategoryId;
			}

			// Shared users are replaced as a whole, and any WordPress user without a JalneLix pair
			// stops the conversion.
			categoryLong.SharedToUsers.Clear();
			foreach (long wordPressUserId in wordPressCategory.SharedUsers)
			{
				Guid jalneLixUserid = _wordPressUserPairService.GetJalneLixUserId(wordPressUserId);
				if (jalneLixUserid == Guid.Empty)
				{
					string message =
						"Error converting JalneLix Category (" + wordPressCategory.Name + ") to JalneLix Category. " +
						"A shared user does not have a tie to JalneLix.";
					_logger.LogError(LoggerConstants.Jalnelix.JalnelixEntityLogTemplate, GetType().Name, message);
					throw new ApplicationException(message);
				}
				categoryLong.SharedToUsers.Add(jalneLixUserid);
			}
			
			categoryLong.Category.ModifiedBy = jalneLixModifierUserId;
			categoryLong.Category.ModifiedOn = _datetime.UtcNow;
			categoryLong.Category.Name = wordPressCategory.Name;
			// The site path is stored behind the root prefix, with its backslashes turned into
			// forward slashes.
			categoryLong.Category.Path = _RootCategoryPath + wordPressCategory.Path.Replace("\\", "/");
			categoryLong.Category.Comment = wordPressCategory.Comment;
			
			return categoryLong;
		}
		
		/// <summary>
		/// Both overrides ignore syncConfig and pass the optional existing target through, so null
		/// means create and non-null means update.
		/// </summary>
		public override CategoryLong ConvertExternalToJalneLix(SyncConfig syncConfig, WordPressCategory externalEntity, CategoryLong jalneLixEntity = null)
		{
			return ConvertWordPressToJalneLix(externalEntity, jalneLixEntity);
		}

		public override WordPressCategory ConvertJalneLixToExternal(SyncConfig syncConfig, CategoryLong jalneLixEntity, WordPressCategory externalEntity = null)
		{
			return ConvertCategoryToWordPressCategory(jalneLixEntity, externalEntity);
		}
	}
}
