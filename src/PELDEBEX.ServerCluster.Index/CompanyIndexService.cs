/*
 * Builds search-index entries for companies during a full rebuild. LoadAll opens one database
 * Access and loads the company extension metadata and the field-info map once. For each company id
 * the database reports as needing indexing, it reads the company, its related contact names and a
 * permission string. A company with a permission becomes one IndexInfo: fixed fields, extension
 * fields, a related-entity list from GetRelatedEntityIds and a Content text from
 * FormatEntityContent. A company without one is passed to UpdateIndexFields and no entry is built
 * for it. LoadAllDeleteIds runs the same id query with the background update method.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Microsoft.Extensions.Logging;
using PELDEBEX.ServerCluster.Client;
using PELDEBEX.ServerCluster.Common;
using PELDEBEX.ServerCluster.Database;
using PELDEBEX.ServerCluster.Entity;
using PELDEBEX.ServerCluster.MetaData;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Search;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Index
{
    // 공동 연락처 색인 처리 서비스.
    public class CompanyIndexService : IndexService {
        // 메타 서비스
        private readonly PELDEBEX.ServerCluster.MetaData.ICompanyMetaService _companyMetaService;

        // 권한 구하기 데이터 베이스 처리
        private readonly IPermissionDao _permissionDao;

        // 색인 필드 서비스
        private readonly IIndexFieldService _indexFieldService;

        /// <summary>
        /// The logger's category comes from reflection on the running method. In a static field
        /// initializer that method is this class's static constructor, so the category resolves to
        /// CompanyIndexService.
        /// </summary>
        private static readonly ILogger Logger = AppLogger.CreateLogger(System.Reflection.MethodBase.GetCurrentMethod()?.DeclaringType);

        // 생성자
        public CompanyIndexService(
            IPermissionDao permissionDao,
            PELDEBEX.ServerCluster.MetaData.ICompanyMetaService companyMetaService,
            IIndexFieldService companyIndexFieldService
            ) {

            // The permission DAO supplies the string that decides, in LoadAll, whether a company
            // gets an index entry or is handed to UpdateIndexFields.
            this._permissionDao = permissionDao;

            this._companyMetaService = companyMetaService;

            // This map supplies the IndexFieldInfo for every field LoadAll adds. It must hold each
            // fixed EntityField key used there, and extension fields are added only for meta names
            // it contains.
            this._indexFieldService = companyIndexFieldService;
        }

        /////////////////////////////////////////
        // 상속
        /////////////////////////////////////////

        // 검색 결과 타입
        protected override PELDEBEX.ServerCluster.Search.ResultType Type {
            get {
                // Marks every entry this service produces as a company result.
                return PELDEBEX.ServerCluster.Search.ResultType.Company;
            }
        }

		/////////////////////////
		// 인덱스 재생성용
		/////////////////////////

        // 색인 대상 전체 개체 구하기 - 삭제된 개체 처리시 활용
		public override IList<Guid> LoadAllDeleteIds() {
			using(Access access = Access.NewAccess()) {
				// This is the same id query LoadAll uses, fixed to the Background method. When
				// LoadAll is also run with Background, both see the same candidate ids.
				return Entity.CompanyOps.LoadAllRequiredIndexCompanyIds(access, DBIndexUpdateMethod.Background);
			}
		}

		// 색인 대상 전체 개체 구하기
		public override IList<IndexInfo> LoadAll(DBIndexUpdateMethod indexUpdate) {
			using(Access access = Access.NewAccess()) {
				List<IndexInfo> indexInfos = new List<IndexInfo>();
                // Extension metadata is loaded once per run and shared by the extension-field loop
                // and FormatEntityContent for every company.
                IList<CompanyMeta> metas = _companyMetaService.LoadAll(false);

                // The indexUpdate argument selects which company ids the database reports as
                // needing an index entry.
                IList<Guid> ids = Entity.CompanyOps.LoadAllRequiredIndexCompanyIds(access, indexUpdate);
				// Fixed fields are looked up with the indexer, so a missing key throws
				// KeyNotFoundException. The per-company catch logs it, and that company gets no
				// entry.
				IReadOnlyDictionary<string, IndexFieldInfo> crmIndexFieldInfos = _indexFieldService.GetIndexFieldInfos();
                foreach(Guid id in ids) {
                    // Each company is isolated. Any exception while reading or building its entry
                    // is logged, and the loop continues with the next id.
                    try {
                        CompanyLong longEntity = Entity.CompanyOps.Read(access, id);
                        IList<string> contactNames = Entity.CompanyOps.ReadRelatedContactNames(access, id);

                        // The permission is derived from the entity type, the company id and its
                        // owner. A null or empty result means the company is not indexed in this
                        // run.
                        var permission = _permissionDao.GetPermission(EntityType.Company, id, longEntity.Company.OwnerId);
                        if(!String.IsNullOrEmpty(permission)) {
                            IndexInfo indexInfo = new IndexInfo();
                            string emailAddressLabels = IndexUtils.GetEmailAddressLabels(longEntity.EmailAddresses);
                            string emailAddresses = IndexUtils.GetEmailAddresses(longEntity.EmailAddresses);
                            string phoneNumberLabels = IndexUtils.GetPhoneNumberLabels(longEntity.PhoneNumbers);
                            string phoneNumbers = IndexUtils.GetPhoneNumbers(longEntity.PhoneNumbers);
                            string formattedPhoneNumbers = IndexUtils.GetFormattedPhoneNumbers(longEntity.PhoneNumbers);
                            string postAddrLabels = IndexUtils.GetPostAddressLabels(longEntity.PostAddresses);
                            string postAddresses = IndexUtils.GetPostAddresses(longEntity.PostAddresses);
                            string countryCode = IndexUtils.GetCountryCode(longEntity.PhoneNumbers);
                            string areaCode = IndexUtils.GetAreaCode(longEntity.PhoneNumbers);
                            string number = IndexUtils.GetNumber(longEntity.PhoneNumbers);
                            string extension = IndexUtils.GetExtension(longEntity.PhoneNumbers);

                            string street1 = IndexUtils.GetStreet1(longEntity.PostAddresses);
                            string street2 = IndexUtils.GetStreet2(longEntity.PostAddresses);
                            string street3 = IndexUtils.GetStreet3(longEntity.PostAddresses);
                            string street4 = IndexUtils.GetStreet4(longEntity.PostAddresses);
                            string city = IndexUtils.GetCity(longEntity.PostAddresses);
                            string state = IndexUtils.GetState(longEntity.PostAddresses);
                            string country = IndexUtils.GetCountry(longEntity.PostAddresses);
                            string zipCode = IndexUtils.GetZipCode(longEntity.PostAddresses);

                            // FormatEntityContent writes the untrimmed comment and every contact
                            // name into one text, so Content repeats values that also get their
                            // own fields.
                            string content = FormatEntityContent(longEntity, metas, contactNames);
                            // GetRelatedEntityIds opens its own Access, separate from the one this
                            // loop holds.
                            var relatedEntityIds = GetRelatedEntityIds(id);

                            var relatedContactNames = IndexUtils.GetRelatedContactNames(contactNames);

                            indexInfo.Fields.Add(new IndexField(crmIndexFieldInfos[EntityField.Id], id));
                            indexInfo.Fields.Add(new IndexField(crmIndexFieldInfos[EntityField.Name], longEntity.Company.CompanyName));
                            // The sort key is the company name lower-cased with the current
                            // culture; a null name stays null through the ?. operator.
                            indexInfo.Fields.Add(new IndexField(crmIndexFieldInfos[EntityField.SortedName], longEntity.Company.CompanyName?.ToLower()));
                            indexInfo.Fields.Add(new IndexField(crmIndexFieldInfos[EntityField.EmailAddressLabels], emailAddressLabels));
                            indexInfo.Fields.Add(new IndexField(crmIndexFieldInfos[EntityField.EmailAddresses], emailAddresses));
                            indexInfo.Fields.Add(new IndexField(crmIndexFieldInfos[EntityField.PhoneNumberLabels], phoneNumberLabels));
                            indexInfo.Fields.Add(new IndexField(crmIndexFieldInfos[EntityField.PhoneNumbers], phoneNumbers));
                            indexInfo.Fields.Add(new IndexField(crmIndexFieldInfos[EntityField.FormattedPhoneNumbers], formattedPhoneNumbers));
                            indexInfo.Fields.Add(new IndexField(crmIndexFieldInfos[EntityField.PostAddressLabels], postAddrLabels));
                            indexInfo.Fields.Add(new IndexField(crmIndexFieldInfos[EntityField.PostAddresses], postAddresses));
                            indexInfo.Fields.Add(new IndexField(crmIndexFieldInfos[EntityField.CountryCode], countryCode));
                            indexInfo.Fields.Add(new IndexField(crmIndexFieldInfos[EntityField.AreaCode], areaCode));
                            indexInfo.Fields.Add(new IndexField(crmIndexFieldInfos[EntityField.Number], number));
                            indexInfo.Fields.Add(new IndexField(crmIndexFieldInfos[EntityField.Extension], extension));
                            indexInfo.Fields.Add(new IndexField(crmIndexFieldInfos[EntityField.Street1], street1));
                            indexInfo.Fields.Add(new IndexField(crmIndexFieldInfos[EntityField.Street2], street2));
                            indexInfo.Fields.Add(new IndexField(crmIndexFieldInfos[EntityField.Street3], street3));
                            indexInfo.Fields.Add(new IndexField(crmIndexFieldInfos[EntityField.Street4], street4));
                            indexInfo.Fields.Add(new IndexField(crmIndexFieldInfos[EntityField.City], city));
                            indexInfo.Fields.Add(new IndexField(crmIndexFieldInfos[EntityField.State], state));
                            indexInfo.Fields.Add(new IndexField(crmIndexFieldInfos[EntityField.Country], country));
                            indexInfo.Fields.Add(new IndexField(crmIndexFieldInfos[EntityField.ZipCode], zipCode));
                            indexInfo.Fields.Add(new IndexField(crmIndexFieldInfos[EntityField.Homepage], longEntity.Company.Homepage));
                            // The comment is trimmed for this field only; the Content text built
                            // above keeps it as stored.
                            indexInfo.Fields.Add(new IndexField(crmIndexFieldInfos[EntityField.Comments], longEntity.Company.Comment?.Trim()));
                            indexInfo.Fields.Add(new IndexField(crmIndexFieldInfos[EntityField.RelatedContactNames], relatedContactNames));
                            indexInfo.Fields.Add(new IndexField(crmIndexFieldInfos[EntityField.LastActivityTime], longEntity.Company.LastActivityTime));
                            indexInfo.Fields.Add(new IndexField(crmIndexFieldInfos[EntityField.CreatedOn], longEntity.Company.CreatedOn));
                            indexInfo.Fields.Add(new IndexField(crmIndexFieldInfos[EntityField.ModifiedOn], longEntity.Company.ModifiedOn));
                            indexInfo.Fields.Add(new IndexField(crmIndexFieldInfos[EntityField.Owner], IndexUtils.GetUserName(longEntity.Company.OwnerId)));
                            indexInfo.Fields.Add(new IndexField(crmIndexFieldInfos[EntityField.ModifiedBy], IndexUtils.GetUserName(longEntity.Company.ModifiedBy)));
                            indexInfo.Fields.Add(new IndexField(crmIndexFieldInfos[EntityField.RelatedEntityIds], relatedEntityIds));
                            indexInfo.Fields.Add(new IndexField(crmIndexFieldInfos[EntityField.AccessPermission], permission));
                            indexInfo.Fields.Add(new IndexField(crmIndexFieldInfos[EntityField.Content], content));

                            // 확장 필드가 있다면
                            if(longEntity.Extension != null) {
                                foreach(var meta in metas) {
                                    var extensionValue = longEntity.Extension.Extensions[meta.Name];

                                    IndexFieldInfo fieldInfo;
                                    // Unlike the fixed fields, an extension field is skipped
                                    // quietly when its value is null or its meta name has no entry
                                    // in the field map.
                                    if(extensionValue != null && crmIndexFieldInfos.TryGetValue(meta.Name, out fieldInfo)) {
                                        // A Common-typed value is indexed as one field per string,
                                        // all sharing the same field info. For example, a list of
                                        // "A" and "B" adds two fields, and a Common value that is
                                        // not an IList<string> adds nothing.
                                        if(meta.DataType == DataType.Common) {
                                            var listValue = extensionValue as IList<string>;

                                            if(listValue != null) {
                                                foreach(var str in listValue) {
                                                    indexInfo.Fields.Add(new IndexField(fieldInfo, str));
                                                }
                                            }
                                        } else {
                                            // Any other data type goes in as a single field
                                            // holding the stored object as is.
                                            indexInfo.Fields.Add(new IndexField(fieldInfo, extensionValue));
                                        }
                                    }
                                }
                            }
                            // The entry is added only after every field is built, so a failure
                            // partway through leaves no partial entry.
                            indexInfos.Add(indexInfo);
                        } else {
                            // Without a permission, the company goes to UpdateIndexFields, which
                            // opens a new Access rather than using this loop's one, and no
                            // IndexInfo is produced.
                            this.UpdateIndexFields(id);
                        }
                    } catch(Exception e) {
                        Logger.LogError(e, "Index failed.");
                    }
                    // Sleep is called once per id, whether the company was indexed, handed to
                    // UpdateIndexFields or failed.
                    Sleep();
                }

                return indexInfos;
			}
		}

        // 관련개체 목록
        private string GetRelatedEntityIds(Guid companyId) {
            // Builds one line per related entity in the form "<EntityType> <Id>", each ending in a
            // newline. A company with no relations yields an empty string.
            StringBuilder entityIdBuilder = new StringBuilder();
            using(Access access = Access.NewAccess()) {
                IList<PELDEBEX.ServerCluster.Object.Entity> relatedEntities = EntityRelationOps.LoadAllEntities(access, EntityType.Company, companyId, EntityRelationType.ContactCompany);
                foreach(var entity in relatedEntities) {
                    // Contacts reached through the contact-company relation are left out of this
                    // list. Contact names are indexed separately, from ReadRelatedContactNames in
                    // LoadAll.
                    if(entity.EntityType != EntityType.Contact) {
                        entityIdBuilder.AppendLine($"{entity.EntityType} {entity.Id}");
                    }
                }

                // Opportunity-company relations are appended after the first group with no type
                // filter, so every entity returned is listed.
                IList<PELDEBEX.ServerCluster.Object.Entity> relatedOpportunityEntities = EntityRelationOps.LoadAllEntities(access, EntityType.Company, companyId, EntityRelationType.OpportunityCompany);
                foreach(var entity in relatedOpportunityEntities) {
                    entityIdBuilder.AppendLine($"{entity.EntityType} {entity.Id}");
                }

                return entityIdBuilder.ToString();
            }

        }


        ///////////////////////////////////
        // 색인 단일 업데이트
        ///////////////////////////////////

        // 변경 처리
        public override void UpdateIndexFields(Guid entityId) {
            using(Access access = Access.NewAccess()) {
                // Updates the company's index field through its own Access. LoadAll calls this for
                // each company whose permission comes back empty.
                Entity.CompanyOps.UpdateIndexField(access, entityId);
            }
        }

        /////////////////////////////////////////////////////////
        // helper 
        /////////////////////////////////////////////////////////

        // 색인용 Content 포맷화
		static private string FormatEntityContent(CompanyLong entity, IEnumerable<CompanyMeta> metas, IList<string> contactNames) {
			// Builds the Content text one value per line. AppendLine with a null string still
			// writes a newline, so a missing name, comment or homepage leaves a blank line.
			StringBuilder sb = new StringBuilder();
            Entity.Company company = entity.Company;

            sb.AppendLine(company.CompanyName);
            sb.AppendLine(company.Comment);
            sb.AppendLine(company.Homepage);

			// IM lines are written only when the account object exists, in the order Skype,
			// Facebook, Twitter, LinkedIn.
			if(entity.IMAccount != null) {
				sb.AppendLine(entity.IMAccount.Skype);
				sb.AppendLine(entity.IMAccount.Facebook);
				sb.AppendLine(entity.IMAccount.Twitter);
				sb.AppendLine(entity.IMAccount.LinkedIn);
			}
			IList<PELDEBEX.ServerCluster.Property.EmailAddress> emails = entity.EmailAddresses;
			if(emails != null && emails.Count > 0) {
				foreach(var email in emails) {
					sb.AppendLine(email.Email);
				}
			}
			IList<PELDEBEX.ServerCluster.Property.PostAddress> posts = entity.PostAddresses;
			if(posts != null && posts.Count > 0) {
				// Each post address adds eight lines in this order: country, region, city, four
				// streets, zip.
				foreach(var post in posts) {
					sb.AppendLine(post.Country);
					sb.AppendLine(post.Region);
					sb.AppendLine(post.City);
					sb.AppendLine(post.Street1);
					sb.AppendLine(post.Street2);
					sb.AppendLine(post.Street3);
					sb.AppendLine(post.Street4);
					sb.AppendLine(post.Zip);
				}
			}
			IList<PELDEBEX.ServerCluster.Property.PhoneNumber> phones = entity.PhoneNumbers;
			if(phones != null && phones.Count > 0) {
				// The country code and area code are separated by a space, but the area code and
				// local number are joined. Country "1", area "555", local "0100" and extension "7"
				// give "1 5550100-7 ", and without an extension the line is "1 5550100".
				foreach(var phone in phones) {
					sb.Append(phone.CountryCode);
					sb.Append(" ");
					sb.Append(phone.AreaCode);
					sb.Append(phone.LocalNumber);
					if(!String.IsNullOrWhiteSpace(phone.Extension)) {
						sb.Append("-");
						sb.Append(phone.Extension);
						sb.Append(" ");
					}

					sb.AppendLine();
				}
			}
			
			// 확장
			if(entity.Extension != null) {
				foreach(var meta in metas) {
					// The index field type mapped from the meta's data type chooses how the
					// extension value is written.
					IndexFieldType fieldType = IndexUtils.GetIndexFieldType(meta.DataType);

					var extensionValue = entity.Extension.Extensions[meta.Name];
					if(extensionValue != null) {
						// The DateTime, Date and Time branches unbox the value as DateTime. A
						// value of another type throws InvalidCastException, which LoadAll's catch
						// turns into a skipped company.
						if(fieldType == IndexFieldType.DateTime) {
							sb.AppendLine(Format.FormatISODateTime((DateTime)extensionValue));
						} else if(fieldType == IndexFieldType.Date) {
							// In this custom pattern the slash is the current culture's date
							// separator, and the year, month and day are padded to four, two and
							// two digits.
							sb.AppendLine(((DateTime)extensionValue).ToString("yyyy/MM/dd"));
						} else if(fieldType == IndexFieldType.Time) {
							// Hours are 24-hour and milliseconds are three digits, so 2:15 PM and
							// 5 ms prints as 14:15:00.005.
							sb.AppendLine(((DateTime)extensionValue).ToString("HH:mm:ss.fff"));
						} else if(fieldType == IndexFieldType.Combo) {
							// A combo value that is not an IList<string> is treated as an empty
							// list, and blank or whitespace entries are skipped.
							var comboValue = extensionValue as IList<string> ?? new List<string>();

							foreach(var value in comboValue) {
								if(!String.IsNullOrWhiteSpace(value)) {
									sb.AppendLine(value);
								}
							}
						} else {
							// Any other field type is written through the value's ToString.
							sb.AppendLine(extensionValue.ToString());
						}
					}
				}
			}

            // Related contact names close the text, one per line, after all extension values.
            foreach (var contactName in contactNames)
            {
                sb.AppendLine(contactName);
            }

            return sb.ToString();
		}

    }
}
