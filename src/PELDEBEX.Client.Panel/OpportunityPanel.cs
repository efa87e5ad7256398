/*
 * Holds the opportunity screens' settings and shared state: a show option that picks open, won or
 * all opportunities, list and filter settings, the default field captions, process-wide lookup
 * lists, and three editor pages. The settings classes get their starting values from property
 * initializers, so a new instance already has every caption and flag set. OpportunityGlobal is
 * static and writable from anywhere, so each screen that reads it sees the same lists. The comment
 * page wires its bindings in its constructor; the attachment and sharing pages rely on their
 * generic bases.
 */
using System.Collections.Generic;
using PELDEBEX.ServerCluster.Entity;
using PELDEBEX.ServerCluster.MetaData;
using PELDEBEX.ServerCluster.Module;

namespace PELDEBEX.Client.Config
{
    /// <summary>Which opportunities a list shows: open ones, won ones (sales) or both.</summary>
    public enum OpportunityShowOptions
    {
        /// <summary>
        /// ALL is the first member, so its value is zero and it is the default of any
        /// OpportunityShowOptions property left unset, such as
        /// OpportunityListConfig.OpportunityShowOptions and OpportunityFilter.ShowOptions.
        /// </summary>
        ALL,
        OPPONLY,
        SALESONLY
    }

    /// <summary>The opportunity list's settings: those of every list, and which opportunities it shows.</summary>
    public class OpportunityListConfig : ItemListConfig
    {
        /// <summary>
        /// Has no initializer, so a new list config starts at ALL.
        /// </summary>
        public OpportunityShowOptions OpportunityShowOptions { get; set; }
        /// <summary>
        /// Starts true, so lost opportunities are listed until this is turned off; it is kept apart
        /// from OpportunityShowOptions.
        /// </summary>
        public bool ShowLost { get; set; } = true;
    }

    /// <summary>The opportunity fields' labels and visibility (OpportunityFieldsConfig.xml in the client's data folder).</summary>
    public class OpportunityFieldsConfig : ConfigFile<OpportunityFieldsConfig>
    {
        /// <summary>
        /// Each field starts with a FieldConfig built from its default caption string, and the
        /// setter lets the whole FieldConfig be replaced.
        /// </summary>
        public FieldConfig NameField { get; set; } = new FieldConfig("Name");
        public FieldConfig TypeField { get; set; } = new FieldConfig("Type");
        public FieldConfig StageField { get; set; } = new FieldConfig("Stage");
        public FieldConfig SalesAmountField { get; set; } = new FieldConfig("Sales Amount");
        public FieldConfig CurrencyField { get; set; } = new FieldConfig("Currency");
        public FieldConfig ProbabilityField { get; set; } = new FieldConfig("Probability");
        public FieldConfig CloseDateField { get; set; } = new FieldConfig("Close Date");
        public FieldConfig FollowUpDateField { get; set; } = new FieldConfig("Follow-up Date");
        public FieldConfig AssignToField { get; set; } = new FieldConfig("Assigned To");
        public FieldConfig EmailReminderField { get; set; } = new FieldConfig("Email Reminder");
        public FieldConfig PopupReminderField { get; set; } = new FieldConfig("Popup Reminder");
        public FieldConfig LinkedToField { get; set; } = new FieldConfig("Linked To");
        public FieldConfig LinkedItemsField { get; set; } = new FieldConfig("Linked Items");
        public FieldConfig AttachmentField { get; set; } = new FieldConfig("Attachments");
        public FieldConfig ViewHistoryField { get; set; } = new FieldConfig("View History");
        /// <summary>
        /// The eight custom fields have only generic numbered captions by default.
        /// </summary>
        public FieldConfig CustomField1Field { get; set; } = new FieldConfig("Custom Field 1");
        public FieldConfig CustomField2Field { get; set; } = new FieldConfig("Custom Field 2");
        public FieldConfig CustomField3Field { get; set; } = new FieldConfig("Custom Field 3");
        public FieldConfig CustomField4Field { get; set; } = new FieldConfig("Custom Field 4");
        public FieldConfig CustomField5Field { get; set; } = new FieldConfig("Custom Field 5");
        public FieldConfig CustomField6Field { get; set; } = new FieldConfig("Custom Field 6");
        public FieldConfig CustomField7Field { get; set; } = new FieldConfig("Custom Field 7");
        public FieldConfig CustomField8Field { get; set; } = new FieldConfig("Custom Field 8");
    }

    /// <summary>Which opportunities the opportunity log shows, kept in OpportunityFilter.xml in the client's data folder.</summary>
    public class OpportunityFilter : ConfigFile<OpportunityFilter>
    {
        /// <summary>
        /// Unset, so a new filter starts at ALL.
        /// </summary>
        public OpportunityShowOptions ShowOptions { get; set; }
        /// <summary>
        /// CreatedByMe, AssignedToMe and SharedWithMe all start true, so a new filter includes each
        /// of the three groups.
        /// </summary>
        public bool CreatedByMe { get; set; } = true;
        public bool AssignedToMe { get; set; } = true;
        public bool SharedWithMe { get; set; } = true;
        public bool ShowLost { get; set; } = true;
    }
}

namespace PELDEBEX.Client.Panel
{
    /// <summary>The opportunity lookup lists that OpportunityGlobalModule loads from the server; each is null until loaded.</summary>
    public static class OpportunityGlobal
    {
        /// <summary>
        /// Like the lists below, this is a plain static property with no guard, so it is null until
        /// something sets it.
        /// </summary>
        public static string CustomFieldsTabName { get; set; }
        public static IList<OpportunityType> OpportunityTypes { get; set; }
        public static IList<OpportunityStage> OpportunityStages { get; set; }
        /// <summary>
        /// Typed as List rather than IList, unlike the other two lookups, so callers can use List
        /// members on it.
        /// </summary>
        public static List<OpportunityMeta> OpportunityMetas { get; set; }
    }

    /// <summary>The opportunity editor's attachment page.</summary>
    public class CtrlOpportunityAttachment : CtrlAttachment<OpportunityViewModel, Opportunity, OpportunityAttachment>
    {
        protected override IEnumerable<EntityView> GetRelatedEntities()
        {
            // Reads through ViewModel.Entity, so the base page must hold a view model with an
            // opportunity before it calls this.
            return ViewModel.Entity.RelatedEntities;
        }
    }

    /// <summary>The opportunity editor's comment page, bound to the opportunity's Comment.</summary>
    public class CtrlOpportunityComment : CtrlComment<OpportunityViewModel, Opportunity>
    {
        public CtrlOpportunityComment()
        {
            // Setting DataSource to a Type gives the binding source OpportunityViewModel's schema
            // with no instance, so the bindings below can be built before a view model exists.
            this.m_bdsViewModel.DataSource = typeof(OpportunityViewModel);
            this.m_bdsEntity.DataSource = this.m_bdsViewModel;
            // Chaining the entity source to the view model source with DataMember "Entity" makes
            // it follow whatever opportunity the view model holds; this must be in place before
            // the text box is bound, so "Comment" resolves against the opportunity.
            this.m_bdsEntity.DataMember = "Entity";
            // OnPropertyChanged writes each edit back to the opportunity's Comment at once, rather
            // than waiting for the box to be validated.
            this.m_txtComment.DataBindings.Add("Text", this.m_bdsEntity, "Comment", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged);
        }
    }

    /// <summary>The opportunity editor's sharing page.</summary>
    public class CtrlOpportunitySharing : CtrlSharing<OpportunityViewModel, Opportunity>
    {
    }
}
