/*
 * Supplies the index field definitions for contacts: a fixed map of built-in fields, plus contact
 * extension metadata fetched through the injected meta service. The base class gets the static map
 * from GetStaticIndexFieldInfos and the metadata from GetMetas; how it combines them is left to
 * that class.
 */
using System;
using System.Collections.Generic;
using PELDEBEX.ServerCluster.MetaData;

namespace PELDEBEX.ServerCluster.Index
{
    // 연락처 색인 필드 정보
    public class ContactIndexFieldService : EntityIndexFieldService<ContactMeta> {

        /// <summary>
        /// The meta service is the only per-instance state. The built-in field map below is static,
        /// so every instance returns the same dictionary object.
        /// </summary>
        private readonly IContactMetaService _contactMetaService;
        // 정적 색인 필드 정보
        private static readonly IReadOnlyDictionary<string, IndexFieldInfo> StaticFieldInfo =
            new Dictionary<string, IndexFieldInfo>() {
                // 개체 ID
                { IndexField.Id, new IndexFieldInfo(IndexField.Id, IndexType.NotAnalyzed, IndexFieldType.String) },

                // 이름
                { IndexField.Name, new IndexFieldInfo(IndexField.Name, IndexType.Analyzed, IndexFieldType.String) },

                // 성
                { IndexField.LastName, new IndexFieldInfo(IndexField.LastName, IndexType.Analyzed, IndexFieldType.String) },

                // 정렬 이름
                { IndexField.SortedName, new IndexFieldInfo(IndexField.SortedName, IndexType.NotAnalyzed, IndexFieldType.String, false) },

                { IndexField.IMAccounts, new IndexFieldInfo(IndexField.IMAccounts, IndexType.Analyzed, IndexFieldType.String) },

                { IndexField.IMSkyPe, new IndexFieldInfo(IndexField.IMSkyPe, IndexType.Analyzed, IndexFieldType.String) },

                { IndexField.IMTwitter, new IndexFieldInfo(IndexField.IMTwitter, IndexType.Analyzed, IndexFieldType.String) },

                // 생일
                { IndexField.Birthday, new IndexFieldInfo(IndexField.Birthday, IndexType.NotAnalyzed, IndexFieldType.Date) },

                // 액티비티 활동 시간
                { IndexField.LastActivityTime, new IndexFieldInfo(IndexField.LastActivityTime, IndexType.NotAnalyzed, IndexFieldType.DateTime) },

                // 이메일 레이블
                { IndexField.EmailAddressLabels, new IndexFieldInfo(IndexField.EmailAddressLabels, IndexType.Analyzed, IndexFieldType.String) },

                // 이메일
                { IndexField.EmailAddresses, new IndexFieldInfo(IndexField.EmailAddresses, IndexType.Analyzed, IndexFieldType.String) },

                // 전화번호 레이블
                { IndexField.PhoneNumberLabels, new IndexFieldInfo(IndexField.PhoneNumberLabels, IndexType.Analyzed, IndexFieldType.String) },

                // 전화번호
                { IndexField.PhoneNumbers, new IndexFieldInfo(IndexField.PhoneNumbers, IndexType.Analyzed, IndexFieldType.String) },

                // 포맷화 전화번호
                { IndexField.FormattedPhoneNumbers, new IndexFieldInfo(IndexField.FormattedPhoneNumbers, IndexType.NotAnalyzed, IndexFieldType.String) },

                // 우편주소 레이블
                { IndexField.PostAddressLabels, new IndexFieldInfo(IndexField.PostAddressLabels, IndexType.Analyzed, IndexFieldType.String) },

                // 우편 주소
                { IndexField.PostAddresses, new IndexFieldInfo(IndexField.PostAddresses, IndexType.Analyzed, IndexFieldType.String) },

                // 국가 번호
                { IndexField.CountryCode, new IndexFieldInfo(IndexField.CountryCode, IndexType.Analyzed, IndexFieldType.String) },

                // 지역 번호
                { IndexField.AreaCode, new IndexFieldInfo(IndexField.AreaCode, IndexType.Analyzed, IndexFieldType.String) },

                // 전화 번호
                { IndexField.Number, new IndexFieldInfo(IndexField.Number, IndexType.Analyzed, IndexFieldType.String) },

                // 내선 번호
                { IndexField.Extension, new IndexFieldInfo(IndexField.Extension, IndexType.Analyzed, IndexFieldType.String) },

                // 주소 1
                { IndexField.Street1, new IndexFieldInfo(IndexField.Street1, IndexType.Analyzed, IndexFieldType.String) },

                // 주소 2
                { IndexField.Street2, new IndexFieldInfo(IndexField.Street2, IndexType.Analyzed, IndexFieldType.String) },

                // 주소 3
                { IndexField.Street3, new IndexFieldInfo(IndexField.Street3, IndexType.Analyzed, IndexFieldType.String) },

                // 주소 4
                { IndexField.Street4, new IndexFieldInfo(IndexField.Street4, IndexType.Analyzed, IndexFieldType.String) },

                // 도시
                { IndexField.City, new IndexFieldInfo(IndexField.City, IndexType.Analyzed, IndexFieldType.String) },

                // 주/도
                { IndexField.State, new IndexFieldInfo(IndexField.State, IndexType.Analyzed, IndexFieldType.String) },

                // 국가
                { IndexField.Country, new IndexFieldInfo(IndexField.Country, IndexType.Analyzed, IndexFieldType.String) },

                // 우편번호
                { IndexField.ZipCode, new IndexFieldInfo(IndexField.ZipCode, IndexType.Analyzed, IndexFieldType.String) },

                // 웹사이트
                { IndexField.Homepage, new IndexFieldInfo(IndexField.Homepage, IndexType.Analyzed, IndexFieldType.String) },

                // 비고/부가기능/메모
                { IndexField.Comments, new IndexFieldInfo(IndexField.Comments, IndexType.Analyzed, IndexFieldType.String) },

                // 연관회사들 ID
                { IndexField.RelatedCompanyIds, new IndexFieldInfo(IndexField.RelatedCompanyIds, IndexType.Analyzed, IndexFieldType.String) },

                // 생성 시간
                { IndexField.CreatedOn, new IndexFieldInfo(IndexField.CreatedOn, IndexType.NotAnalyzed, IndexFieldType.DateTime) },

                // 수정 시간
                { IndexField.ModifiedOn, new IndexFieldInfo(IndexField.ModifiedOn, IndexType.NotAnalyzed, IndexFieldType.DateTime) },

                // 소유자
                { IndexField.Owner, new IndexFieldInfo(IndexField.Owner, IndexType.Analyzed, IndexFieldType.String)},

                // 수정인
                { IndexField.ModifiedBy, new IndexFieldInfo(IndexField.ModifiedBy, IndexType.Analyzed, IndexFieldType.String)},

				// 연관된 개체들 ID - 검색대상 아님.
				{ IndexField.RelatedEntityIds, new IndexFieldInfo(IndexField.RelatedEntityIds, IndexType.Analyzed, IndexFieldType.String, false) },

                // 권한
                { IndexField.AccessPermission, new IndexFieldInfo(IndexField.AccessPermission, IndexType.Analyzed, IndexFieldType.String, false) },

                // Body Contents
                { IndexField.Content, new IndexFieldInfo(IndexField.Content, IndexType.Analyzed, IndexFieldType.String, false) }
            };

        /// <summary>
        /// Takes only the contact meta service, because the built-in fields need no injected data.
        /// </summary>
        public ContactIndexFieldService(
            IContactMetaService contactMetaService) {
            _contactMetaService = contactMetaService;
        }

        // 정적 색인 필드 정보
        protected override IReadOnlyDictionary<string, IndexFieldInfo> GetStaticIndexFieldInfos() {
            // Returns the same static map on every call. Each entry is keyed by the name it also
            // passes to IndexFieldInfo. Its collection initializer calls Add, so a duplicate key
            // would throw during type initialization. Seven entries are NotAnalyzed: Id,
            // SortedName, Birthday, LastActivityTime, FormattedPhoneNumbers, CreatedOn and
            // ModifiedOn. Birthday is the only Date field, and three fields are DateTime. Only
            // SortedName, RelatedEntityIds, AccessPermission and Content pass false as the fourth
            // argument; the comment on RelatedEntityIds marks it as not a search target.
            return StaticFieldInfo;
        }

        // 메타 정보
        protected override IEnumerable<ContactMeta> GetMetas() {
            // Calls the meta service's LoadAll on every request rather than keeping its own copy,
            // so extension fields follow what the service returns at that time. The false argument
            // matches what CompanyIndexService passes to its company meta service.
            return _contactMetaService.LoadAll(false);
        }
    }
}
