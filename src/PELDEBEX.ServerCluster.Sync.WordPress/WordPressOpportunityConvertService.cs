/*
 * Converts opportunities both ways between the JalneLix module model and the WordPress record
 * shape, behind the generic sync convert service. Initialize must run before either conversion,
 * because every lookup table is null until it runs. It loads custom-field definitions and entity
 * metadata into case-insensitive tables. It also loads currency, stage and type header pairs into
 * one dictionary per direction. Each conversion copies the plain fields, maps users through the
 * user pair service, resolves currency, stage and type through those dictionaries, and copies
 * extension values by matching metadata descriptions to WordPress field names. Any unmapped user,
 * currency, stage or type is logged and thrown as an ApplicationException, which stops that
 * record.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using PELDEBEX.ServerCluster.Entity;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.Utils.Common;
using PELDEBEX.Utils.Json;
using Microsoft.Extensions.Logging;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
	public class WordPressOpportunityConvertService : SyncEntityConvertService<long, Module.Opportunity, WordPressOpportunity>, IWordPressSyncOpportunityConvertService
	{
		#region Fields
		/// <summary>
		/// One logger, shared by all instances, named after the declaring type that reflection
		/// finds at type initialization.
		/// </summary>
		private static readonly ILogger Logger = AppLogger.CreateLogger(MethodBase.GetCurrentMethod()?.DeclaringType);

		/// <summary>
		/// Every error log passes the entity header first and the message second, to fill these two
		/// named placeholders.
		/// </summary>
		private const string LogMessageTemplate = "{EntityLogHeader}{ErrorMessage}";

		private readonly IWordPressUserPairService _wordPressUserPairService;
		private readonly MetaData.IOpportunityMetaService _opportunityMetaService;
		private readonly IWordPressOpportunityCustomFieldService _wordPressOpportunityCustomFieldService;
		private readonly IWordPressOpportunityStageHeaderPairRepositoryService _wordPressOpportunityStageHeaderPairRepositoryService;
		private readonly IWordPressOpportunityTypeHeaderPairRepositoryService _wordPressOpportunityTypeHeaderPairRepositoryService;
		private readonly IWordPressCurrencyHeaderPairRepositoryService _wordPressCurrencyHeaderPairRepositoryService;
		private readonly PELDEBEX.Utils.Common.IDateTime _dateTime;

		/// <summary>
		/// _cFNameMapping keys metadata by Description and serves the WordPress-to-JalneLix
		/// direction, where it is matched against a WordPress FieldName. _cNameMapping keys
		/// metadata by Name and serves the forward direction, where extension keys are metadata
		/// names.
		/// </summary>
		private IDictionary<string, MetaData.IEntityMeta> _cFNameMapping;
		private IDictionary<string, MetaData.IEntityMeta> _cNameMapping;
		/// <summary>
		/// WordPress custom fields indexed two ways: by FieldName for the forward direction and by
		/// FieldId for the reverse direction. Both tables ignore case.
		/// </summary>
		private IDictionary<string, WordPressCustomField> _cFNameWPCF;
		private IDictionary<string, WordPressCustomField> _cIdWPCF;
		/// <summary>
		/// Set by Initialize when any WordPress custom field has a blank FieldId. In that case the
		/// four mapping tables are never built, so either conversion throws before touching
		/// extensions instead of reading null tables.
		/// </summary>
		private bool _isForceError;

		private readonly Module.IOpportunityStageService _opportunityStageService;
		private readonly Property.ICurrencyService _currencyService;
		private readonly Module.IOpportunityTypeService _opportunityTypeService;
		/// <summary>
		/// Each pair of dictionaries maps one way. The _jalneLix ones map a JalneLix Guid to a
		/// WordPress long id for the forward conversion. The _external ones map a WordPress id to
		/// the loaded JalneLix object for the reverse conversion, and hold only pairs whose
		/// JalneLix entity was found.
		/// </summary>
		private IDictionary<Guid, long> _jalneLixCurrencies;
		private IDictionary<long, Property.Currency> _externalCurrencies;
		private IDictionary<Guid, long> _jalneLixOpportunityStages;
		private IDictionary<long, Module.OpportunityStage> _externalOpportunityStages;
		private IDictionary<Guid, long> _jalneLixOpportunityTypes;
		private IDictionary<long, Module.OpportunityType> _externalOpportunityTypes;

		#endregion

		#region Constructors
		/// <summary>
		/// Only stores its dependencies. Nothing is loaded until Initialize.
		/// </summary>
		public WordPressOpportunityConvertService(IWordPressUserPairService wordPressUserPairService, MetaData.IOpportunityMetaService opportunityMetaService, IWordPressOpportunityCustomFieldService wordPressOpportunityCustomFieldService, Module.IOpportunityStageService opportunityStageService, Property.ICurrencyService currencyService, Module.IOpportunityTypeService opportunityTypeService, IWordPressOpportunityStageHeaderPairRepositoryService wordPressOpportunityStageHeaderPairRepositoryService, IWordPressOpportunityTypeHeaderPairRepositoryService wordPressOpportunityTypeHeaderPairRepositoryService, IWordPressCurrencyHeaderPairRepositoryService wordPressCurrencyHeaderPairRepositoryService, PELDEBEX.Utils.Common.IDateTime datetime)
		{
			this._wordPressUserPairService = wordPressUserPairService;
			this._opportunityMetaService = opportunityMetaService;
			this._wordPressOpportunityCustomFieldService = wordPressOpportunityCustomFieldService;
			this._opportunityStageService = opportunityStageService;
			this._currencyService = currencyService;
			this._opportunityTypeService = opportunityTypeService;
			this._wordPressOpportunityStageHeaderPairRepositoryService = wordPressOpportunityStageHeaderPairRepositoryService;
			this._wordPressOpportunityTypeHeaderPairRepositoryService = wordPressOpportunityTypeHeaderPairRepositoryService;
			this._wordPressCurrencyHeaderPairRepositoryService = wordPressCurrencyHeaderPairRepositoryService;
			this._dateTime = datetime;
		}
		#endregion

		#region Methods
		/// <summary>
		/// Builds the log prefix by joining the class name and the entity name with no separator,
		/// then adding " : ". For example, an entity named "Deal A" gives
		/// "WordPressOpportunityConvertServiceDeal A : ". A null entity gives the bare class name.
		/// </summary>
		private string GetEntityLogHeader(Module.Opportunity entity)
		{
			if (entity == null)
			{
				return this.GetType().Name;
			}
			return this.GetType().Name + entity.Name + " : ";
		}

		/// <summary>
		/// Same prefix rule for the WordPress-side record.
		/// </summary>
		private string GetEntityLogHeader(WordPressOpportunity entity)
		{
			if (entity == null)
			{
				return this.GetType().Name;
			}
			return this.GetType().Name + entity.Name + " : ";
		}

		/// <summary>
		/// When an existing WordPress record is passed, it is updated in place. A failure after the
		/// user check leaves that record partly updated, because fields are assigned before
		/// currency, stage and type are validated.
		/// </summary>
		internal WordPressOpportunity ConvertJalneLixToWordPress(Module.Opportunity opportunity, WordPressOpportunity wordPressOpportunity = null)
		{
			if (opportunity == null)
			{
				throw new System.ApplicationException("Opportunity không thể rỗng");
			}
			// Both user names are resolved before anything is written. If either comes back blank,
			// the method logs and throws while the target record is still untouched.
			var createdBy = _wordPressUserPairService.GetWordPressUserName(opportunity.CreatedBy);
			var modifiedBy = _wordPressUserPairService.GetWordPressUserName(opportunity.ModifiedBy);

			if (string.IsNullOrWhiteSpace(createdBy) || string.IsNullOrWhiteSpace(modifiedBy))
			{
				var errorMessage = "WordPressUser không tồn tại";
				Logger.LogError(LogMessageTemplate, GetEntityLogHeader(opportunity), errorMessage);
				throw new System.ApplicationException(errorMessage);
			}

			// CreatedBy and CreatedOn are set only on a new record. An existing record keeps its
			// creation values.
			if (wordPressOpportunity == null)
			{
				wordPressOpportunity = new WordPressOpportunity()
				{
					CreatedBy = createdBy,
					CreatedOn = opportunity.CreatedOn,
				};
			}
			wordPressOpportunity.Status = WordPressStatus.Active;
			wordPressOpportunity.Name = opportunity.Name;
			wordPressOpportunity.ExpiryDate = opportunity.ExpiryDate;
			// The time fields receive the same full DateTime as the date fields. The reverse
			// conversion later combines the time field's hour and minute with the date field's
			// date part.
			wordPressOpportunity.ExpiryTime = opportunity.ExpiryDate;
			wordPressOpportunity.FollowUpDate = opportunity.FollowUpDate;
			wordPressOpportunity.FollowUpTime = opportunity.FollowUpDate;

			wordPressOpportunity.SaleAmount = opportunity.SaleAmount;
			wordPressOpportunity.Probability = opportunity.Probability;
			wordPressOpportunity.Comments = opportunity.Comment;
			wordPressOpportunity.CustomField1 = opportunity.CustomField1;
			wordPressOpportunity.CustomField2 = opportunity.CustomField2;
			wordPressOpportunity.CustomField3 = opportunity.CustomField3;
			wordPressOpportunity.CustomField4 = opportunity.CustomField4;
			wordPressOpportunity.CustomField5 = opportunity.CustomField5;
			wordPressOpportunity.CustomField6 = opportunity.CustomField6;
			wordPressOpportunity.CustomField7 = opportunity.CustomField7;
			wordPressOpportunity.CustomField8 = opportunity.CustomField8;
			// Only one reminder of each type fits, so a later reminder of the same type overwrites
			// an earlier one. Other types are ignored. A reminder type with no reminder is cleared.
			wordPressOpportunity.PopupReminderType = null;
			wordPressOpportunity.EmailReminderType = null;
			if (opportunity.Reminders.Count > 0)
			{
				foreach (var reminder in opportunity.Reminders)
				{
					if (reminder.Type == ReminderType.Popup)
					{
						wordPressOpportunity.PopupReminderTime = reminder.TimeBeforeStart;
						wordPressOpportunity.PopupReminderType = ReminderType.Popup.ToString();
					}
					else if (reminder.Type == ReminderType.Email)
					{
						wordPressOpportunity.EmailReminderTime = reminder.TimeBeforeStart;
						wordPressOpportunity.EmailReminderType = ReminderType.Email.ToString();
					}
				}
			}

			//Currency
			if (opportunity.Currency != null)
			{
				// A currency with no header pair throws, and the message names the JalneLix Guid.
				if (_jalneLixCurrencies.TryGetValue(opportunity.Currency.Id, out var wordPressCurrencyId))
				{
					wordPressOpportunity.CurrencyId = wordPressCurrencyId;
				}
				else
				{
					var errorMessage = $"Currency {opportunity.Currency.Id} chưa đồng bộ với WordPress";
					Logger.LogError(LogMessageTemplate, GetEntityLogHeader(opportunity), errorMessage);
					throw new System.ApplicationException(errorMessage);
				}
			}
			else
			{
				wordPressOpportunity.CurrencyId = 0;
			}

			// A null currency becomes 0, and this check then rejects it, so a currency is
			// required. A pair whose WordPress id is 0 is rejected here as well.
			if (wordPressOpportunity.CurrencyId == 0)
			{
				var errorMessage = "Currency phải được chọn";
				Logger.LogError(LogMessageTemplate, GetEntityLogHeader(opportunity), errorMessage);
				throw new System.ApplicationException(errorMessage);
			}

			//OpportunityStage
			if (opportunity.Stage != null)
			{
				// Stage follows the same rules as currency: an unpaired stage throws, and a null
				// stage or a WordPress id of 0 fails the check below.
				if (_jalneLixOpportunityStages.TryGetValue(opportunity.Stage.Id, out var wordPressStageId))
				{
					wordPressOpportunity.StageId = wordPressStageId;
				}
				else
				{
					var errorMessage = $"OpportunityStage {opportunity.Stage.Id} chưa đồng bộ với WordPress";
					Logger.LogError(LogMessageTemplate, GetEntityLogHeader(opportunity), errorMessage);
					throw new System.ApplicationException(errorMessage);
				}
			}
			else
			{
				wordPressOpportunity.StageId = 0;
			}

			if (wordPressOpportunity.StageId == 0)
			{
				var errorMessage = "Stage phải được chọn";
				Logger.LogError(LogMessageTemplate, GetEntityLogHeader(opportunity), errorMessage);
				throw new System.ApplicationException(errorMessage);
			}

			//OpportunityType
			if (opportunity.Type != null)
			{
				// Type follows the same rules as currency and stage.
				if (_jalneLixOpportunityTypes.TryGetValue(opportunity.Type.Id, out var wordPressTypeId))
				{
					wordPressOpportunity.TypeId = wordPressTypeId;
				}
				else
				{
					var errorMessage = $"OpportunityType {opportunity.Type.Id} chưa đồng bộ với WordPress";
					Logger.LogError(LogMessageTemplate, GetEntityLogHeader(opportunity), errorMessage);
					throw new System.ApplicationException(errorMessage);
				}
			}
			else
			{
				wordPressOpportunity.TypeId = 0;
			}

			if (wordPressOpportunity.TypeId == 0)
			{
				var errorMessage = "Type phải được chọn";
				Logger.LogError(LogMessageTemplate, GetEntityLogHeader(opportunity), errorMessage);
				throw new System.ApplicationException(errorMessage);
			}

			// The force-error check comes before the loop, so an incomplete custom-field setup
			// fails only records that carry extensions.
			if (opportunity.Extension != null)
			{
				if (_isForceError)
				{
					throw new System.ApplicationException("Có trường chưa được đồng bộ như mong muốn");
				}

				foreach (var extension in opportunity.Extension.Extensions)
				{
					// An extension is skipped silently, and its target field left as it was, when
					// its key has no metadata or the metadata's Description matches no WordPress
					// field name.
					_cNameMapping.TryGetValue(extension.Key, out var entityMeta);
					if (entityMeta != null)
					{
						_cFNameWPCF.TryGetValue(entityMeta.Description, out var wordPressCustomField);
						if (wordPressCustomField != null)
						{
							// A multi-select field receives the whole value serialized to JSON. A
							// single-select field keeps only the first element of an
							// IList<string>; a value of any other type or an empty list becomes
							// null. For example, ["Red","Blue"] gives "Red" for single-select and
							// a JSON array string for multi-select.
							if (wordPressCustomField.DataType == WordPressCustomFieldType.Select)
							{
								if (wordPressCustomField.AllowMultipleSelect)
								{
									wordPressOpportunity.Extensions[wordPressCustomField.FieldId] = extension.Value.ToJson();
								}
								else
								{
									var values = extension.Value as IList<string>;
									if (values != null && values.Count > 0)
									{
										wordPressOpportunity.Extensions[wordPressCustomField.FieldId] = values[0];
									}
									else
									{
										wordPressOpportunity.Extensions[wordPressCustomField.FieldId] = null;
									}
								}
							}
							else
							{
								// Field types other than Select are copied unchanged.
								wordPressOpportunity.Extensions[wordPressCustomField.FieldId] = extension.Value;
							}
						}
					}
				}
			}

			wordPressOpportunity.ModifiedBy = modifiedBy;
			wordPressOpportunity.ModifiedOn = opportunity.ModifiedOn;

			// Timestamp comes from the injected clock at conversion time, not from the source. The
			// reverse conversion uses it as CreatedOn for new JalneLix records.
			wordPressOpportunity.Timestamp = _dateTime.UtcNow;

			return wordPressOpportunity;
		}

		/// <summary>
		/// Reverse of ConvertJalneLixToWordPress. Updates the given record in place or creates one
		/// owned by the mapped creator.
		/// </summary>
		public Module.Opportunity ConvertWordPressToJalneLix(WordPressOpportunity wordPressOpportunity, Module.Opportunity opportunity = null)
		{
			// Rejects a null input before any user lookup takes place.
			if (wordPressOpportunity == null)
			{
				throw new System.ApplicationException("Opportunity không thể rỗng");
			}
			// The pair service returning Guid.Empty counts as an unknown user. Either unknown user
			// throws before the JalneLix record is touched.
			var createdBy = _wordPressUserPairService.GetJalneLixUserId(wordPressOpportunity.CreatedBy);
			var modifiedBy = _wordPressUserPairService.GetJalneLixUserId(wordPressOpportunity.ModifiedBy);

			if (createdBy == Guid.Empty || modifiedBy == Guid.Empty)
			{
				var errorMessage = "User không tồn tại";
				Logger.LogError(LogMessageTemplate, GetEntityLogHeader(wordPressOpportunity), errorMessage);
				throw new System.ApplicationException(errorMessage);
			}
			// A new record takes its owner and creator from the WordPress creator, and its
			// CreatedOn from the WordPress Timestamp.
			if (opportunity == null)
			{
				opportunity = new Module.Opportunity()
				{
					OwnerId = createdBy,
					CreatedOn = wordPressOpportunity.Timestamp,
					CreatedBy = createdBy,
				};
			}
			opportunity.Name = wordPressOpportunity.Name;
			DateTime? expiryDate = null;
			if (wordPressOpportunity.ExpiryDate.HasValue)
			{
				expiryDate = wordPressOpportunity.ExpiryDate.Value;
				if (wordPressOpportunity.ExpiryTime.HasValue)
				{
					var time = wordPressOpportunity.ExpiryTime.Value;
					// Keeps the date part of ExpiryDate and adds the hour and minute of
					// ExpiryTime. Seconds and the time field's own date are dropped, so 14:30:45
					// gives the expiry date at 14:30:00. Without a time, the full ExpiryDate value
					// is kept.
					expiryDate = expiryDate.Value.Date.AddHours(time.Hour).AddMinutes(time.Minute);
				}
			}

			opportunity.ExpiryDate = expiryDate;

			DateTime? followUpDate = null;
			if (wordPressOpportunity.FollowUpDate.HasValue)
			{
				followUpDate = wordPressOpportunity.FollowUpDate.Value;
				if (wordPressOpportunity.FollowUpTime.HasValue)
				{
					var time = wordPressOpportunity.FollowUpTime.Value;
					// Same date-and-time merge as for the expiry date.
					followUpDate = followUpDate.Value.Date.AddHours(time.Hour).AddMinutes(time.Minute);
				}
			}

			opportunity.FollowUpDate = followUpDate;

			opportunity.SaleAmount = wordPressOpportunity.SaleAmount;
			opportunity.Probability = wordPressOpportunity.Probability;
			opportunity.Comment = wordPressOpportunity.Comments;
			opportunity.CustomField1 = wordPressOpportunity.CustomField1;
			opportunity.CustomField2 = wordPressOpportunity.CustomField2;
			opportunity.CustomField3 = wordPressOpportunity.CustomField3;
			opportunity.CustomField4 = wordPressOpportunity.CustomField4;
			opportunity.CustomField5 = wordPressOpportunity.CustomField5;
			opportunity.CustomField6 = wordPressOpportunity.CustomField6;
			opportunity.CustomField7 = wordPressOpportunity.CustomField7;
			opportunity.CustomField8 = wordPressOpportunity.CustomField8;

			// A reminder is built when its type string is non-blank, whatever that string
			// contains. If both are blank, the list stays empty and the record's existing
			// reminders are left as they were.
			var reminders = new List<Module.OpportunityReminder>();
			if (!string.IsNullOrWhiteSpace(wordPressOpportunity.PopupReminderType))
			{
				reminders.Add(new Module.OpportunityReminder()
				{
					TimeBeforeStart = wordPressOpportunity.PopupReminderTime,
					Type = ReminderType.Popup
				});
			}
			if (!string.IsNullOrWhiteSpace(wordPressOpportunity.EmailReminderType))
			{
				reminders.Add(new Module.OpportunityReminder()
				{
					TimeBeforeStart = wordPressOpportunity.EmailReminderTime,
					Type = ReminderType.Email
				});
			}
			if (reminders.Count > 0)
			{
				opportunity.Reminders = reminders;
			}


			//Currency
			if (_externalCurrencies.TryGetValue(wordPressOpportunity.CurrencyId, out var jalneLixCurrency))
			{
				opportunity.Currency = jalneLixCurrency;
			}
			else
			{
				opportunity.Currency = null;
			}

			// A WordPress currency id with no entry, including a pair whose JalneLix currency was
			// not found during Initialize, leaves Currency null and throws.
			if (opportunity.Currency == null)
			{
				var errorMessage = $"Currency {wordPressOpportunity.CurrencyId} chưa đồng bộ với JalneLix";
				Logger.LogError(LogMessageTemplate, GetEntityLogHeader(wordPressOpportunity), errorMessage);
				throw new System.ApplicationException(errorMessage);
			}

			//OpportunityStage
			if (_externalOpportunityStages.TryGetValue(wordPressOpportunity.StageId, out var jalneLixOpportunityStage))
			{
				opportunity.Stage = jalneLixOpportunityStage;
			}
			else
			{
				opportunity.Stage = null;
			}

			// Stage resolves the same way as currency: a missing entry throws.
			if (opportunity.Stage == null)
			{
				var errorMessage = $"OpportunityStage {wordPressOpportunity.StageId} chưa đồng bộh với JalneLix";
				Logger.LogError(LogMessageTemplate, GetEntityLogHeader(wordPressOpportunity), errorMessage);
				throw new System.ApplicationException(errorMessage);
			}

			//OpportunityType
			if (_externalOpportunityTypes.TryGetValue(wordPressOpportunity.TypeId, out var jalneLixOpportunityType))
			{
				opportunity.Type = jalneLixOpportunityType;
			}
			else
			{
				opportunity.Type = null;
			}

			// Type resolves the same way: a missing entry throws.
			if (opportunity.Type == null)
			{
				var errorMessage = $"OpportunityType {wordPressOpportunity.TypeId} chưa đồng bộh với JalneLix";
				Logger.LogError(LogMessageTemplate, GetEntityLogHeader(wordPressOpportunity), errorMessage);
				throw new System.ApplicationException(errorMessage);
			}

			// Extensions are read only when present and non-empty. With the force-error flag set,
			// any record carrying extensions fails here.
			if (wordPressOpportunity.Extensions != null && wordPressOpportunity.Extensions.Count > 0)
			{
				if (_isForceError)
				{
					throw new System.ApplicationException("Có trường chưa được đồng bộ như mong muốn");
				}

				foreach (var extension in wordPressOpportunity.Extensions)
				{
					// The chain is WordPress field id, then WordPress field, then its FieldName,
					// then metadata by Description. The value is stored under the metadata Name.
					// An id or name that misses at any step is skipped.
					_cIdWPCF.TryGetValue(extension.Key, out var wordPressCustomField);
					if (wordPressCustomField != null)
					{
						_cFNameMapping.TryGetValue(wordPressCustomField.FieldName, out var entityMeta);
						if (entityMeta != null)
						{
							// For multi-select metadata, the value is cast to string and parsed as
							// a JSON list of strings. For single-select, the trimmed text is
							// wrapped in a one-element list, so " Red " becomes ["Red"], and blank
							// text becomes an empty list.
							if (entityMeta.DataType == MetaData.DataType.ListMultiOption)
							{
								if (entityMeta.AllowMultipleSelect)
								{
									opportunity.Extension.Extensions[entityMeta.Name] = ((string)extension.Value).FromJson<IList<string>>();
								}
								else
								{
									var value = extension.Value?.ToString().Trim();
									var values = !string.IsNullOrWhiteSpace(value) ? new List<string>() { value } : new List<string>();
									opportunity.Extension.Extensions[entityMeta.Name] = values;
								}
							}
							else
							{
								// Metadata types other than ListMultiOption store the WordPress
								// value unchanged.
								opportunity.Extension.Extensions[entityMeta.Name] = extension.Value;
							}
						}
					}
				}
			}

			opportunity.ModifiedBy = modifiedBy;
			// ModifiedOn comes from the clock, whereas the forward conversion copies the source
			// ModifiedOn.
			opportunity.ModifiedOn = _dateTime.UtcNow;

			return opportunity;
		}

		/// <summary>
		/// The base initialization runs first. This method then rebuilds every lookup table the
		/// conversions read.
		/// </summary>
		public override void Initialize(SyncConfig syncConfig)
		{
			base.Initialize(syncConfig);

			var wordPressCustomFields = _wordPressOpportunityCustomFieldService.LoadAllFromDB();
			// The first custom field with a blank FieldId sets the force-error flag and blocks all
			// four mapping tables from being built. Only that first field's name is logged.
			var errorWPCF = wordPressCustomFields.FirstOrDefault(e => string.IsNullOrWhiteSpace(e.FieldId));
			_isForceError = errorWPCF != null;

			if (!_isForceError)
			{
				// Entries are written with the indexer, so a later field with the same name or id,
				// compared without case, replaces an earlier one.
				this._cFNameWPCF = new Dictionary<string, WordPressCustomField>(StringComparer.OrdinalIgnoreCase);
				this._cIdWPCF = new Dictionary<string, WordPressCustomField>(StringComparer.OrdinalIgnoreCase);
				foreach (var wordPressCustomField in wordPressCustomFields)
				{
					this._cFNameWPCF[wordPressCustomField.FieldName] = wordPressCustomField;
					this._cIdWPCF[wordPressCustomField.FieldId] = wordPressCustomField;
				}

				this._cFNameMapping = new Dictionary<string, MetaData.IEntityMeta>(StringComparer.OrdinalIgnoreCase);
				this._cNameMapping = new Dictionary<string, MetaData.IEntityMeta>(StringComparer.OrdinalIgnoreCase);
				// Metadata is indexed by both Description and Name. A later duplicate replaces an
				// earlier one in either table.
				foreach (var entityMeta in this._opportunityMetaService.LoadAll(false))
				{
					this._cFNameMapping[entityMeta.Description] = entityMeta;
					this._cNameMapping[entityMeta.Name] = entityMeta;
				}
			}
			else
			{
				Logger.LogError("CustomField {FieldName} đã chọn không cung cấp FieldId", errorWPCF?.FieldName);
			}

			// New dictionaries are created on each call, so calling Initialize again discards the
			// previous pairs.
			this._jalneLixCurrencies = new Dictionary<Guid, long>();
			this._externalCurrencies = new Dictionary<long, Property.Currency>();
			var currencyHeaderPairs = this._wordPressCurrencyHeaderPairRepositoryService.LoadAll();
			// The full currency list is loaded only when pairs exist. The forward map gets every
			// pair; the reverse map gets only pairs whose JalneLix currency is in the list.
			// SingleOrDefault throws if two loaded currencies share an Id.
			if (currencyHeaderPairs.Count > 0)
			{
				var currencies = this._currencyService.LoadAll(new PageSortFilter()).Data;
				foreach (var wordPressCurrencyHeaderPair in currencyHeaderPairs)
				{
					this._jalneLixCurrencies[wordPressCurrencyHeaderPair.JalneLixId] = wordPressCurrencyHeaderPair.ExternalId;
					var jalneLixCurrency = currencies.SingleOrDefault(m => m.Id == wordPressCurrencyHeaderPair.JalneLixId);
					if (jalneLixCurrency != null)
					{
						this._externalCurrencies[wordPressCurrencyHeaderPair.ExternalId] = jalneLixCurrency;
					}
				}
			}

			// Stages use the same pair-loading rules as currencies.
			this._jalneLixOpportunityStages = new Dictionary<Guid, long>();
			this._externalOpportunityStages = new Dictionary<long, Module.OpportunityStage>();
			var opportunityStageHeaderPairs = this._wordPressOpportunityStageHeaderPairRepositoryService.LoadAll();
			if (opportunityStageHeaderPairs.Count > 0)
			{
				var opportunityStages = this._opportunityStageService.LoadAll(new PageSortFilter()).Data;
				foreach (var wordPressOpportunityStageHeaderPair in opportunityStageHeaderPairs)
				{
					this._jalneLixOpportunityStages[wordPressOpportunityStageHeaderPair.JalneLixId] = wordPressOpportunityStageHeaderPair.ExternalId;
					var jalneLixOpportunityStage = opportunityStages.SingleOrDefault(m => m.Id == wordPressOpportunityStageHeaderPair.JalneLixId);
					if (jalneLixOpportunityStage != null)
					{
						this._externalOpportunityStages[wordPressOpportunityStageHeaderPair.ExternalId] = jalneLixOpportunityStage;
					}
				}
			}

			// Types use the same pair-loading rules as currencies.
			this._jalneLixOpportunityTypes = new Dictionary<Guid, long>();
			this._externalOpportunityTypes = new Dictionary<long, Module.OpportunityType>();
			var opportunityTypeHeaderPairs = this._wordPressOpportunityTypeHeaderPairRepositoryService.LoadAll();
			if (opportunityTypeHeaderPairs.Count > 0)
			{
				var opportunityTypes = this._opportunityTypeService.LoadAll(new PageSortFilter()).Data;
				foreach (var wordPressOpportunityTypeHeaderPair in opportunityTypeHeaderPairs)
				{
					this._jalneLixOpportunityTypes[wordPressOpportunityTypeHeaderPair.JalneLixId] = wordPressOpportunityTypeHeaderPair.ExternalId;
					var jalneLixOpportunityType = opportunityTypes.SingleOrDefault(m => m.Id == wordPressOpportunityTypeHeaderPair.JalneLixId);
					if (jalneLixOpportunityType != null)
					{
						this._externalOpportunityTypes[wordPressOpportunityTypeHeaderPair.ExternalId] = jalneLixOpportunityType;
					}
				}
			}
		}

		/// <summary>
		/// Entry point for the WordPress-to-JalneLix direction. syncConfig is not used.
		/// </summary>
		public override Module.Opportunity ConvertExternalToJalneLix(SyncConfig syncConfig, WordPressOpportunity externalEntity, Module.Opportunity jalneLixEntity = null)
		{
			return ConvertWordPressToJalneLix(externalEntity, jalneLixEntity);
		}

		/// <summary>
		/// Entry point for the JalneLix-to-WordPress direction. syncConfig is not used.
		/// </summary>
		public override WordPressOpportunity ConvertJalneLixToExternal(SyncConfig syncConfig, Module.Opportunity jalneLixEntity, WordPressOpportunity externalEntity = null)
		{
			return ConvertJalneLixToWordPress(jalneLixEntity, externalEntity);
		}
		#endregion
	}
}
