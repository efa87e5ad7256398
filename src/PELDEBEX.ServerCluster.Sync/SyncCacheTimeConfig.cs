/*
 * Holds one DateTime for each of 68 WordPress-prefixed data kinds as plain get/set properties, and
 * gives the class value equality over all of them. The kinds are entities such as contacts and
 * invoices, links between them such as note-to-project, and lookup lists such as task statuses.
 * The constructor starts 44 of the properties at one shared fixed date and leaves the other 24 at
 * DateTime.MinValue. The typed Equals compares all 68 values pairwise, and the object overload
 * accepts only instances of exactly this type before handing over to it. GetHashCode folds in the
 * same 68 values, so instances that compare equal always hash alike.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
namespace PELDEBEX.ServerCluster.Sync
{
    /// <summary>
    /// [Serializable] lets runtime serializers that honour the attribute, such as BinaryFormatter,
    /// write and read the values stored behind the auto-properties, so renaming or removing a
    /// property changes that stored shape. IEquatable&lt;T&gt; gives generic collections and
    /// EqualityComparer&lt;T&gt;.Default a typed path into Equals(SyncCacheTimeConfig) with no cast
    /// from object.
    /// </summary>
    [Serializable]
    public class SyncCacheTimeConfig : IEquatable<SyncCacheTimeConfig>
    {
        /// <summary>
        /// Gives 44 properties one fixed starting date, so every fresh instance holds identical
        /// values and two new instances compare equal. The 24 properties not assigned here keep
        /// default(DateTime), which is DateTime.MinValue with Kind Unspecified. These are
        /// project-to-category, company-to-project, contact-to-project, the four note links, user,
        /// the project, invoice, ticket and waybill lookup lists, tax, currency, both discounts and
        /// estimate.
        /// </summary>
        public SyncCacheTimeConfig()
        {
            // The assignments follow a different order from the property declarations, which is
            // harmless because each one is independent. Each new DateTime(year, month, day) has
            // Kind Unspecified and a time of midnight.
            WordPressCategoryLastSyncedDateTime = new DateTime(2012, 4, 18);
            WordPressCalendarToCompanyLastSyncedDateTime = new DateTime(2012, 4, 18);
            WordPressCalendarToContactLastSyncedDateTime = new DateTime(2012, 4, 18);
            WordPressCalendarToProjectLastSyncedDateTime = new DateTime(2012, 4, 18);
            WordPressCompanyLastSyncedDateTime = new DateTime(2012, 4, 18);
            WordPressCalendarLastSyncedDateTime = new DateTime(2012, 4, 18);
            WordPressContactLastSyncedDateTime = new DateTime(2012, 4, 18);
            WordPressProjectLastSyncedDateTime = new DateTime(2012, 4, 18);
            WordPressContactCustomFieldLastSyncedDateTime = new DateTime(2012, 4, 18);
            WordPressCompanyCustomFieldLastSyncedDateTime = new DateTime(2012, 4, 18);
            WordPressProjectCustomFieldLastSyncedDateTime = new DateTime(2012, 4, 18);
            WordPressTaskCustomFieldLastSyncedDateTime = new DateTime(2012, 4, 18);
            WordPressOpportunityCustomFieldLastSyncedDateTime = new DateTime(2012, 4, 18);
            WordPressNoteLastSyncedDateTime = new DateTime(2012, 4, 18);
            WordPressTaskLastSyncedDateTime = new DateTime(2012, 4, 18);
            WordPressOpportunityLastSyncedDateTime = new DateTime(2012, 4, 18);
            WordPressWaybillLastSyncedDateTime = new DateTime(2012, 4, 18);
            WordPressTicketLastSyncedDateTime = new DateTime(2012, 4, 18);
            WordPressInvoiceLastSyncedDateTime = new DateTime(2012, 4, 18);
            WordPressContactToCategoryLastSyncedDateTime = new DateTime(2012, 4, 18);
            WordPressCompanyToCategoryLastSyncedDateTime = new DateTime(2012, 4, 18);
            WordPressContactToCompanyLastSyncedDateTime = new DateTime(2012, 4, 18);
            WordPressTicketToContactLastSyncedDateTime = new DateTime(2012, 4, 18);
            WordPressTicketToCompanyLastSyncedDateTime = new DateTime(2012, 4, 18);
            WordPressInvoiceToContactLastSyncedDateTime = new DateTime(2012, 4, 18);
            WordPressInvoiceToCompanyLastSyncedDateTime = new DateTime(2012, 4, 18);
            WordPressWaybillToCompanyLastSyncedDateTime = new DateTime(2012, 4, 18);
            WordPressWaybillToContactLastSyncedDateTime = new DateTime(2012, 4, 18);
            WordPressTaskToCompanyLastSyncedDateTime = new DateTime(2012, 4, 18);
            WordPressTaskToContactLastSyncedDateTime = new DateTime(2012, 4, 18);
            WordPressTaskToProjectLastSyncedDateTime = new DateTime(2012, 4, 18);
            WordPressOpportunityToCompanyLastSyncedDateTime = new DateTime(2012, 4, 18);
            WordPressOpportunityToContactLastSyncedDateTime = new DateTime(2012, 4, 18);
            WordPressOpportunityToProjectLastSyncedDateTime = new DateTime(2012, 4, 18);
            WordPressOpportunityToTaskLastSyncedDateTime = new DateTime(2012, 4, 18);
            WordPressOpportunityToNoteLastSyncedDateTime = new DateTime(2012, 4, 18);
            WordPressProductLastSyncedDateTime = new DateTime(2012, 4, 18);
            WordPressInvoicePaymentSyncedDateTime = new DateTime(2012, 4, 18);
            WordPressNoteTypeLastSyncedDateTime = new DateTime(2012, 4, 18);
            WordPressOpportunityStageLastSyncedDateTime = new DateTime(2012, 4, 18);
            WordPressOpportunityTypeLastSyncedDateTime = new DateTime(2012, 4, 18);
            WordPressTaskStatusLastSyncedDateTime = new DateTime(2012, 4, 18);
            WordPressTaskPriorityLastSyncedDateTime = new DateTime(2012, 4, 18);
            WordPressTaskTypeLastSyncedDateTime = new DateTime(2012, 4, 18);
        }

        /// <summary>
        /// The properties are auto-properties with no validation, so any DateTime is accepted,
        /// including MinValue or a value in the future. Setting one changes the result of both
        /// Equals overloads and of GetHashCode for this instance.
        /// </summary>
        public DateTime WordPressCalendarLastSyncedDateTime { get; set; }

        public DateTime WordPressCalendarToCompanyLastSyncedDateTime { get; set; }

        public DateTime WordPressCalendarToContactLastSyncedDateTime { get; set; }

        public DateTime WordPressCalendarToProjectLastSyncedDateTime { get; set; }

        public DateTime WordPressCategoryLastSyncedDateTime { get; set; }

        public DateTime WordPressCompanyLastSyncedDateTime { get; set; }

        public DateTime WordPressContactLastSyncedDateTime { get; set; }

        public DateTime WordPressProjectLastSyncedDateTime { get; set; }

        public DateTime WordPressContactCustomFieldLastSyncedDateTime { get; set; }

        public DateTime WordPressCompanyCustomFieldLastSyncedDateTime { get; set; }

        public DateTime WordPressProjectCustomFieldLastSyncedDateTime { get; set; }

        public DateTime WordPressTaskCustomFieldLastSyncedDateTime { get; set; }

        public DateTime WordPressOpportunityCustomFieldLastSyncedDateTime { get; set; }

        public DateTime WordPressNoteLastSyncedDateTime { get; set; }

        public DateTime WordPressTaskLastSyncedDateTime { get; set; }

        public DateTime WordPressOpportunityLastSyncedDateTime { get; set; }

        public DateTime WordPressWaybillLastSyncedDateTime { get; set; }

        public DateTime WordPressTicketLastSyncedDateTime { get; set; }

        public DateTime WordPressInvoiceLastSyncedDateTime { get; set; }

        public DateTime WordPressContactToCategoryLastSyncedDateTime { get; set; }

        public DateTime WordPressCompanyToCategoryLastSyncedDateTime { get; set; }

        /// <summary>
        /// This is the first declared property that the constructor does not assign, so a new
        /// instance holds DateTime.MinValue here rather than the shared fixed date.
        /// </summary>
        public DateTime WordPressProjectToCategoryLastSyncedDateTime { get; set; }

        public DateTime WordPressCompanyToProjectLastSyncedDateTime { get; set; }

        public DateTime WordPressNoteToCompanyLastSyncedDateTime { get; set; }

        public DateTime WordPressNoteToContactLastSyncedDateTime { get; set; }

        public DateTime WordPressNoteToProjectLastSyncedDateTime { get; set; }

        public DateTime WordPressNoteToCategoryLastSyncedDateTime { get; set; }

        public DateTime WordPressContactToCompanyLastSyncedDateTime { get; set; }

        public DateTime WordPressContactToProjectLastSyncedDateTime { get; set; }

        public DateTime WordPressTicketToContactLastSyncedDateTime { get; set; }

        public DateTime WordPressTicketToCompanyLastSyncedDateTime { get; set; }

        public DateTime WordPressInvoiceToContactLastSyncedDateTime { get; set; }

        public DateTime WordPressInvoiceToCompanyLastSyncedDateTime { get; set; }

        /// <summary>
        /// User has no assignment in the constructor and begins at DateTime.MinValue, but it still
        /// takes part in equality and hashing like every other property.
        /// </summary>
        public DateTime WordPressUserLastSyncedDateTime { get; set; }

        public DateTime WordPressWaybillToCompanyLastSyncedDateTime { get; set; }

        public DateTime WordPressWaybillToContactLastSyncedDateTime { get; set; }

        public DateTime WordPressTaskToCompanyLastSyncedDateTime { get; set; }

        public DateTime WordPressTaskToContactLastSyncedDateTime { get; set; }

        public DateTime WordPressTaskToProjectLastSyncedDateTime { get; set; }

        public DateTime WordPressOpportunityToCompanyLastSyncedDateTime { get; set; }

        public DateTime WordPressOpportunityToContactLastSyncedDateTime { get; set; }

        public DateTime WordPressOpportunityToProjectLastSyncedDateTime { get; set; }

        public DateTime WordPressOpportunityToTaskLastSyncedDateTime { get; set; }

        public DateTime WordPressOpportunityToNoteLastSyncedDateTime { get; set; }

        public DateTime WordPressProductLastSyncedDateTime { get; set; }

        /// <summary>
        /// This is the one property whose name lacks "Last". It is still initialised, compared and
        /// hashed like the rest, so any search over the properties by name pattern must allow for
        /// it.
        /// </summary>
        public DateTime WordPressInvoicePaymentSyncedDateTime { get; set; }

        public DateTime WordPressNoteTypeLastSyncedDateTime { get; set; }

        public DateTime WordPressOpportunityStageLastSyncedDateTime { get; set; }

        public DateTime WordPressOpportunityTypeLastSyncedDateTime { get; set; }

        public DateTime WordPressTaskPriorityLastSyncedDateTime { get; set; }

        public DateTime WordPressTaskStatusLastSyncedDateTime { get; set; }

        public DateTime WordPressTaskTypeLastSyncedDateTime { get; set; }

        /// <summary>
        /// Neither this property nor any of the properties declared below it is assigned in the
        /// constructor, so all of them start at DateTime.MinValue.
        /// </summary>
        public DateTime WordPressProjectTypeLastSyncedDateTime { get; set; }

        public DateTime WordPressProjectStatusLastSyncedDateTime { get; set; }

        public DateTime WordPressProjectPriorityLastSyncedDateTime { get; set; }

        public DateTime WordPressInvoiceStatusLastSyncedDateTime { get; set; }

        public DateTime WordPressInvoiceTermLastSyncedDateTime { get; set; }

        public DateTime WordPressInvoicePaymentMethodLastSyncedDateTime { get; set; }

        public DateTime WordPressTaxLastSyncedDateTime { get; set; }

        public DateTime WordPressCurrencyLastSyncedDateTime { get; set; }

        public DateTime WordPressInvoiceDiscountLastSyncedDateTime { get; set; }

        public DateTime WordPressWaybillDiscountLastSyncedDateTime { get; set; }

        public DateTime WordPressTicketCategoryLastSyncedDateTime { get; set; }

        public DateTime WordPressTicketStatusLastSyncedDateTime { get; set; }

        public DateTime WordPressWaybillPackageTypeLastSyncedDateTime { get; set; }

        public DateTime WordPressWaybillServiceTypeLastSyncedDateTime { get; set; }

        public DateTime WordPressWaybillStatusLastSyncedDateTime { get; set; }

        /// <summary>
        /// Estimate is the last term in Equals and the last value folded into GetHashCode. Any new
        /// property must be added to Equals, or two instances differing only in that property would
        /// compare equal. It should also be hashed, or such instances would share hash codes more
        /// often.
        /// </summary>
        public DateTime WordPressEstimateLastSyncedDateTime { get; set; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [SuppressMessage("ReSharper", "ComplexConditionExpression")]
        public bool Equals(SyncCacheTimeConfig other)
        {
            // A null argument is never equal to an instance. Testing for null first keeps the
            // property reads on other below from throwing NullReferenceException. The class
            // defines no == operator, so this test is a reference comparison.
            if (other == null) return false;
            // For the same instance, this short cut skips all 68 comparisons and agrees with them,
            // since every DateTime equals itself.
            if (ReferenceEquals(this, other)) return true;
            // DateTime == compares ticks only and ignores Kind, so a Utc value and a Local value
            // with identical ticks count as equal here. Because && stops at the first mismatch,
            // the order of the terms affects speed but not the result. For example, two fresh
            // instances match on every term and give true. If one of them has
            // WordPressUserLastSyncedDateTime set to any value other than MinValue, the User term
            // is false and the whole expression returns false.
            return WordPressCategoryLastSyncedDateTime == other.WordPressCategoryLastSyncedDateTime &&
                   WordPressCalendarLastSyncedDateTime == other.WordPressCalendarLastSyncedDateTime &&
                   WordPressCalendarToCompanyLastSyncedDateTime == other.WordPressCalendarToCompanyLastSyncedDateTime &&
                   WordPressCalendarToContactLastSyncedDateTime == other.WordPressCalendarToContactLastSyncedDateTime &&
                   WordPressCalendarToProjectLastSyncedDateTime == other.WordPressCalendarToProjectLastSyncedDateTime &&
                   WordPressCompanyLastSyncedDateTime == other.WordPressCompanyLastSyncedDateTime &&
                   WordPressContactLastSyncedDateTime == other.WordPressContactLastSyncedDateTime &&
                   WordPressProjectLastSyncedDateTime == other.WordPressProjectLastSyncedDateTime &&
                   WordPressContactCustomFieldLastSyncedDateTime == other.WordPressContactCustomFieldLastSyncedDateTime &&
                   WordPressCompanyCustomFieldLastSyncedDateTime ==
                   other.WordPressCompanyCustomFieldLastSyncedDateTime &&
                   WordPressProjectCustomFieldLastSyncedDateTime == other.WordPressProjectCustomFieldLastSyncedDateTime &&
                   WordPressTaskCustomFieldLastSyncedDateTime == other.WordPressTaskCustomFieldLastSyncedDateTime &&
                   WordPressOpportunityCustomFieldLastSyncedDateTime ==
                   other.WordPressOpportunityCustomFieldLastSyncedDateTime &&
                   WordPressNoteLastSyncedDateTime == other.WordPressNoteLastSyncedDateTime &&
                   WordPressTaskLastSyncedDateTime == other.WordPressTaskLastSyncedDateTime &&
                   WordPressOpportunityLastSyncedDateTime == other.WordPressOpportunityLastSyncedDateTime &&
                   WordPressWaybillLastSyncedDateTime == other.WordPressWaybillLastSyncedDateTime &&
                   WordPressTicketLastSyncedDateTime == other.WordPressTicketLastSyncedDateTime &&
                   WordPressInvoiceLastSyncedDateTime == other.WordPressInvoiceLastSyncedDateTime &&
                   WordPressContactToCategoryLastSyncedDateTime == other.WordPressContactToCategoryLastSyncedDateTime &&
                   WordPressNoteToContactLastSyncedDateTime == other.WordPressNoteToContactLastSyncedDateTime &&
                   WordPressNoteToCompanyLastSyncedDateTime == other.WordPressNoteToCompanyLastSyncedDateTime &&
                   WordPressNoteToProjectLastSyncedDateTime == other.WordPressNoteToProjectLastSyncedDateTime &&
                   WordPressNoteToCategoryLastSyncedDateTime == other.WordPressNoteToCategoryLastSyncedDateTime &&
                   WordPressCompanyToCategoryLastSyncedDateTime == other.WordPressCompanyToCategoryLastSyncedDateTime &&
                   WordPressProjectToCategoryLastSyncedDateTime == other.WordPressProjectToCategoryLastSyncedDateTime &&
                   WordPressCompanyToProjectLastSyncedDateTime == other.WordPressCompanyToProjectLastSyncedDateTime &&
                   WordPressContactToCompanyLastSyncedDateTime == other.WordPressContactToCompanyLastSyncedDateTime &&
                   WordPressContactToProjectLastSyncedDateTime == other.WordPressContactToProjectLastSyncedDateTime &&
                   WordPressTicketToContactLastSyncedDateTime == other.WordPressTicketToContactLastSyncedDateTime &&
                   WordPressTicketToCompanyLastSyncedDateTime == other.WordPressTicketToCompanyLastSyncedDateTime &&
                   WordPressInvoiceToContactLastSyncedDateTime == other.WordPressInvoiceToContactLastSyncedDateTime &&
                   WordPressInvoiceToCompanyLastSyncedDateTime == other.WordPressInvoiceToCompanyLastSyncedDateTime &&
                   WordPressUserLastSyncedDateTime == other.WordPressUserLastSyncedDateTime &&
                   WordPressWaybillToCompanyLastSyncedDateTime == other.WordPressWaybillToCompanyLastSyncedDateTime &&
                   WordPressWaybillToContactLastSyncedDateTime == other.WordPressWaybillToContactLastSyncedDateTime &&
                   WordPressTaskToCompanyLastSyncedDateTime == other.WordPressTaskToCompanyLastSyncedDateTime &&
                   WordPressTaskToContactLastSyncedDateTime == other.WordPressTaskToContactLastSyncedDateTime &&
                   WordPressTaskToProjectLastSyncedDateTime == other.WordPressTaskToProjectLastSyncedDateTime &&
                   WordPressOpportunityToCompanyLastSyncedDateTime ==
                   other.WordPressOpportunityToCompanyLastSyncedDateTime &&
                   WordPressOpportunityToContactLastSyncedDateTime ==
                   other.WordPressOpportunityToContactLastSyncedDateTime &&
                   WordPressOpportunityToProjectLastSyncedDateTime ==
                   other.WordPressOpportunityToProjectLastSyncedDateTime &&
                   WordPressOpportunityToTaskLastSyncedDateTime ==
                   other.WordPressOpportunityToTaskLastSyncedDateTime &&
                   WordPressOpportunityToNoteLastSyncedDateTime ==
                   other.WordPressOpportunityToNoteLastSyncedDateTime &&
                   WordPressProductLastSyncedDateTime == other.WordPressProductLastSyncedDateTime &&
                   WordPressInvoicePaymentSyncedDateTime == other.WordPressInvoicePaymentSyncedDateTime &&
                   WordPressNoteTypeLastSyncedDateTime == other.WordPressNoteTypeLastSyncedDateTime &&
                   WordPressOpportunityStageLastSyncedDateTime == other.WordPressOpportunityStageLastSyncedDateTime &&
                   WordPressOpportunityTypeLastSyncedDateTime == other.WordPressOpportunityTypeLastSyncedDateTime &&
                   WordPressTaskStatusLastSyncedDateTime == other.WordPressTaskStatusLastSyncedDateTime &&
                   WordPressTaskPriorityLastSyncedDateTime == other.WordPressTaskPriorityLastSyncedDateTime &&
                   WordPressTaskTypeLastSyncedDateTime == other.WordPressTaskTypeLastSyncedDateTime &&
                   WordPressProjectTypeLastSyncedDateTime == other.WordPressProjectTypeLastSyncedDateTime &&
                   WordPressProjectStatusLastSyncedDateTime == other.WordPressProjectStatusLastSyncedDateTime &&
                   WordPressProjectPriorityLastSyncedDateTime == other.WordPressProjectPriorityLastSyncedDateTime &&
                   WordPressInvoiceStatusLastSyncedDateTime == other.WordPressInvoiceStatusLastSyncedDateTime &&
                   WordPressInvoiceTermLastSyncedDateTime == other.WordPressInvoiceTermLastSyncedDateTime &&
                   WordPressInvoicePaymentMethodLastSyncedDateTime ==
                   other.WordPressInvoicePaymentMethodLastSyncedDateTime &&
                   WordPressTaxLastSyncedDateTime == other.WordPressTaxLastSyncedDateTime &&
                   WordPressCurrencyLastSyncedDateTime == other.WordPressCurrencyLastSyncedDateTime &&
                   WordPressInvoiceDiscountLastSyncedDateTime == other.WordPressInvoiceDiscountLastSyncedDateTime &&
                   WordPressWaybillDiscountLastSyncedDateTime == other.WordPressWaybillDiscountLastSyncedDateTime &&
                   WordPressTicketCategoryLastSyncedDateTime == other.WordPressTicketCategoryLastSyncedDateTime &&
                   WordPressTicketStatusLastSyncedDateTime == other.WordPressTicketStatusLastSyncedDateTime &&
                   WordPressWaybillPackageTypeLastSyncedDateTime == other.WordPressWaybillPackageTypeLastSyncedDateTime &&
                   WordPressWaybillServiceTypeLastSyncedDateTime == other.WordPressWaybillServiceTypeLastSyncedDateTime &&
                   WordPressWaybillStatusLastSyncedDateTime == other.WordPressWaybillStatusLastSyncedDateTime &&
                   WordPressEstimateLastSyncedDateTime == other.WordPressEstimateLastSyncedDateTime;
        }

        /// <summary>
        /// This overload serves callers that hold the value as object, such as object.Equals(a, b)
        /// or non-generic collections. It must agree with the typed overload and with GetHashCode.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override bool Equals(object obj)
        {
            // Null is never equal to an instance, which matches the typed overload.
            if (obj == null) return false;
            if (ReferenceEquals(this, obj)) return true;
            // The test demands an exact type match rather than using "is". As a result, an
            // instance of a class derived from this one never equals a base instance, even when
            // every timestamp is identical, and a.Equals(b) always agrees with b.Equals(a).
            if (obj.GetType() != typeof(SyncCacheTimeConfig)) return false;
            // After the type test, the cast cannot fail. The typed overload then repeats the null
            // and reference tests before comparing values.
            return Equals((SyncCacheTimeConfig) obj);
        }

        /// <summary>
        /// Combines the hashes of the same 68 properties that Equals compares, so equal instances
        /// give equal hash codes. Every input can be changed through its setter. An instance stored
        /// as a Dictionary key or a HashSet element must therefore keep all its timestamps
        /// unchanged while stored, or lookups will not find it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override int GetHashCode()
        {
            // The running value starts from the first property's hash instead of a constant.
            // DateTime's hash depends only on ticks, which matches its ticks-only equality.
            var result = WordPressCategoryLastSyncedDateTime.GetHashCode();
            // Each step multiplies the running value by the odd constant 397 and then XORs in the
            // next hash, so position matters and swapping two different timestamps usually changes
            // the result. For example, a running value of 2 and a next hash of 5 give 2 * 397 =
            // 794, and 794 ^ 5 = 799. The product soon goes past int range, and the step relies on
            // C#'s default unchecked arithmetic, under which overflow wraps.
            result = (result * 397) ^ WordPressCalendarLastSyncedDateTime.GetHashCode();
            result = (result * 397) ^ WordPressCalendarToCompanyLastSyncedDateTime.GetHashCode();
            result = (result * 397) ^ WordPressCalendarToContactLastSyncedDateTime.GetHashCode();
            result = (result * 397) ^ WordPressCalendarToProjectLastSyncedDateTime.GetHashCode();
            result = (result * 397) ^ WordPressCompanyLastSyncedDateTime.GetHashCode();
            result = (result * 397) ^ WordPressContactLastSyncedDateTime.GetHashCode();
            result = (result * 397) ^ WordPressProjectLastSyncedDateTime.GetHashCode();
            result = (result * 397) ^ WordPressContactCustomFieldLastSyncedDateTime.GetHashCode();
            result = (result * 397) ^ WordPressCompanyCustomFieldLastSyncedDateTime.GetHashCode();
            result = (result * 397) ^ WordPressProjectCustomFieldLastSyncedDateTime.GetHashCode();
            result = (result * 397) ^ WordPressTaskCustomFieldLastSyncedDateTime.GetHashCode();
            result = (result * 397) ^ WordPressOpportunityCustomFieldLastSyncedDateTime.GetHashCode();
            result = (result * 397) ^ WordPressNoteLastSyncedDateTime.GetHashCode();
            result = (result * 397) ^ WordPressTaskLastSyncedDateTime.GetHashCode();
            result = (result * 397) ^ WordPressOpportunityLastSyncedDateTime.GetHashCode();
            result = (result * 397) ^ WordPressWaybillLastSyncedDateTime.GetHashCode();
            result = (result * 397) ^ WordPressTicketLastSyncedDateTime.GetHashCode();
            result = (result * 397) ^ WordPressInvoiceLastSyncedDateTime.GetHashCode();
            result = (result * 397) ^ WordPressContactToCategoryLastSyncedDateTime.GetHashCode();
            result = (result * 397) ^ WordPressCompanyToCategoryLastSyncedDateTime.GetHashCode();
            result = (result * 397) ^ WordPressProjectToCategoryLastSyncedDateTime.GetHashCode();
            result = (result * 397) ^ WordPressCompanyToProjectLastSyncedDateTime.GetHashCode();
            result = (result * 397) ^ WordPressContactToCompanyLastSyncedDateTime.GetHashCode();
            // The hash folds the note links in after contact-to-company, which differs from their
            // place in Equals. This is fine because only the set of fields has to match Equals.
            // Moving any line in this sequence changes every hash value produced.
            result = (result * 397) ^ WordPressNoteToContactLastSyncedDateTime.GetHashCode();
            result = (result * 397) ^ WordPressNoteToCompanyLastSyncedDateTime.GetHashCode();
            result = (result * 397) ^ WordPressNoteToProjectLastSyncedDateTime.GetHashCode();
            result = (result * 397) ^ WordPressNoteToCategoryLastSyncedDateTime.GetHashCode();
            result = (result * 397) ^ WordPressContactToProjectLastSyncedDateTime.GetHashCode();
            result = (result * 397) ^ WordPressTicketToContactLastSyncedDateTime.GetHashCode();
            result = (result * 397) ^ WordPressTicketToCompanyLastSyncedDateTime.GetHashCode();
            result = (result * 397) ^ WordPressInvoiceToContactLastSyncedDateTime.GetHashCode();
            result = (result * 397) ^ WordPressInvoiceToCompanyLastSyncedDateTime.GetHashCode();
            result = (result * 397) ^ WordPressUserLastSyncedDateTime.GetHashCode();
            result = (result * 397) ^ WordPressWaybillToCompanyLastSyncedDateTime.GetHashCode();
            result = (result * 397) ^ WordPressWaybillToContactLastSyncedDateTime.GetHashCode();
            result = (result * 397) ^ WordPressTaskToCompanyLastSyncedDateTime.GetHashCode();
            result = (result * 397) ^ WordPressTaskToContactLastSyncedDateTime.GetHashCode();
            result = (result * 397) ^ WordPressTaskToProjectLastSyncedDateTime.GetHashCode();
            result = (result * 397) ^ WordPressOpportunityToCompanyLastSyncedDateTime.GetHashCode();
            result = (result * 397) ^ WordPressOpportunityToContactLastSyncedDateTime.GetHashCode();
            result = (result * 397) ^ WordPressOpportunityToProjectLastSyncedDateTime.GetHashCode();
            result = (result * 397) ^ WordPressOpportunityToTaskLastSyncedDateTime.GetHashCode();
            result = (result * 397) ^ WordPressOpportunityToNoteLastSyncedDateTime.GetHashCode();
            result = (result * 397) ^ WordPressProductLastSyncedDateTime.GetHashCode();
            result = (result * 397) ^ WordPressInvoicePaymentSyncedDateTime.GetHashCode();
            result = (result * 397) ^ WordPressNoteTypeLastSyncedDateTime.GetHashCode();
            result = (result * 397) ^ WordPressOpportunityStageLastSyncedDateTime.GetHashCode();
            result = (result * 397) ^ WordPressOpportunityTypeLastSyncedDateTime.GetHashCode();
            result = (result * 397) ^ WordPressTaskPriorityLastSyncedDateTime.GetHashCode();
            result = (result * 397) ^ WordPressTaskStatusLastSyncedDateTime.GetHashCode();
            result = (result * 397) ^ WordPressTaskTypeLastSyncedDateTime.GetHashCode();
            result = (result * 397) ^ WordPressProjectTypeLastSyncedDateTime.GetHashCode();
            result = (result * 397) ^ WordPressProjectStatusLastSyncedDateTime.GetHashCode();
            result = (result * 397) ^ WordPressProjectPriorityLastSyncedDateTime.GetHashCode();
            result = (result * 397) ^ WordPressInvoiceStatusLastSyncedDateTime.GetHashCode();
            result = (result * 397) ^ WordPressInvoiceTermLastSyncedDateTime.GetHashCode();
            result = (result * 397) ^ WordPressInvoicePaymentMethodLastSyncedDateTime.GetHashCode();
            result = (result * 397) ^ WordPressTaxLastSyncedDateTime.GetHashCode();
            result = (result * 397) ^ WordPressCurrencyLastSyncedDateTime.GetHashCode();
            result = (result * 397) ^ WordPressInvoiceDiscountLastSyncedDateTime.GetHashCode();
            result = (result * 397) ^ WordPressWaybillDiscountLastSyncedDateTime.GetHashCode();
            result = (result * 397) ^ WordPressTicketCategoryLastSyncedDateTime.GetHashCode();
            result = (result * 397) ^ WordPressTicketStatusLastSyncedDateTime.GetHashCode();
            // Service type comes before package type here but after it in Equals. Both are
            // included, so the equality and hash contract still holds.
            result = (result * 397) ^ WordPressWaybillServiceTypeLastSyncedDateTime.GetHashCode();
            result = (result * 397) ^ WordPressWaybillPackageTypeLastSyncedDateTime.GetHashCode();
            result = (result * 397) ^ WordPressWaybillStatusLastSyncedDateTime.GetHashCode();
            // A new property needs the same multiply-and-XOR step here. Leaving it out would not
            // break the contract, but instances differing only in that field would always share a
            // hash.
            result = (result * 397) ^ WordPressEstimateLastSyncedDateTime.GetHashCode();
            return result;
        }
    }
}
