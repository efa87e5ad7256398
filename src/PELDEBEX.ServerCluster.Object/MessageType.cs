/*
 * Lists what a message to the message server can be about, either a kind of object that changed or
 * a notice. MessageEventArgs pairs one member with its content before ProcessMessage sends it over
 * MSMQ.
 */
namespace PELDEBEX.ServerCluster.Core
{
    /// <summary>
    /// What a message sent to the message server is about: the kind of object that changed, or
    /// the notice it carries.
    /// </summary>
    public enum MessageType
    {
        /// <summary>
        /// No member has an explicit value, so each takes its position from zero (Account is 0,
        /// CALENDARCATEGORYPAIR is 1). Inserting or reordering members shifts every later value,
        /// including in messages already waiting in the queue.
        /// </summary>
        Account,
        CALENDARCATEGORYPAIR,
        Currency,
        EmailAccountTemplateMessageService,
        GatheringMessage,
        InvoiceBasePushMessage,
        InvoiceCompanyChanged,
        InvoiceDiscountChanged,
        InvoicePaymentMethodChanged,
        InvoiceProduct,
        InvoiceStatusInfoMessageType,
        InvoiceTemplateInfoMessageType,
        MessageTemplate,
        Note,
        NoteSettingsChanged,
        NoteType,
        Opportunity,
        OpportunityStage,
        Outlook,
        OutlookCategoryHeaderPair,
        OutlookEmailHeaderPair,
        Outlook_Contact,
        PhoneRefresh,
        PhoneStage,
        PreferenceInvoiceTerm,
        ProjectType,
        RefreshEntity,
        Relation,
        Roster,
        SAVED_SEARCH,
        SMSMainDetails,
        Task,
        TaskCategory,
        TaskPriority,
        TaskStatus,
        TaskStatusChanged,
        TaskType,
        Tax,
        TicketMessage,
        TicketStatus,
        UserGroup,
        UserSMSNumber,
        Waybill,
        Waybill_Status,
        Waybill_ServiceType,
        WaybillDiscount,
        WaybillPackageType
    }
}
