using System;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Entity;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Permission;
namespace PELDEBEX.ServerCluster.Module
{
    public class AccountServer {}
    public class SmtpServer : AccountServer {}
    public class ImapFolder : AccountFolder {}
    public class AccountSyncConfig {}
    public class TestResult {}
    public class GoogleAccount {}
    public class Microsoft365Account {}
    public class QuickBooksOnlineAccount {}
    public class GoogleToken : ObjectBase {}
    public class QuickBooksOnlineToken : ObjectBase {}
    public class Calendar : EntityBase {}
    public class CalendarListView : EntityListView {}
    public class CalendarSyncHeader : GuidIdSyncHeader {}
    public class CategorySyncHeader : GuidIdSyncHeader {}
    public class DateRange {}
    public class InvoiceSyncHeader : GuidIdSyncHeader {}
    public class InvoiceTax : ObjectBase {}
    public class InvoiceTemplate : ObjectBase {}
    public class JalneLixSMSCapture : ObjectBase {}
    public class JalneLixSMSSetting {}
    public class SMSLoadAllPhoneNumbersResponse {}
    public class SMSMessageReceivedEventArgs : EventArgs {}
    public class SMSSendRequest {}
    public class SMSSendResponse {}
    public class OpportunityAssignee : ObjectBase, IAssignee { public UserView User {get;set;} }
    public class OpportunityAttachment : ObjectBase, IAttachment { public Guid BinaryFileId {get;set;} public string AttachmentName {get;set;} public string TempLoc {get;set;} }
    public class OpportunityIndex : Index {}
    public class OpportunityReminder : ObjectBase {}
    public class SavedSearch : EntityBase {}
    public class SavedSearchIndex : Index {}
    public class SavedSearchListView : EntityListView {}
    public class ServerSetting : ObjectBase {}
    public class TaskReminder : ObjectBase {}
    public class TicketIndex : Index {}
    public class TicketReply : ObjectBase {}
    public class WaybillDiscount : ObjectBase {}
    public class WaybillIndex : Index {}
    public class WaybillLayout : ObjectBase {}
    public class WaybillListView : EntityListView {}
    public class WaybillTracking : ObjectBase {}
    public class TicketMessage : BaseMessage<TicketListView> { public TicketMessage() {} public TicketMessage(TicketListView v, EntityMessageType t) : base(v, t) {} }
    public class SavedSearchMessage : BaseMessage<SavedSearchListView> { public SavedSearchMessage() {} public SavedSearchMessage(SavedSearchListView v, EntityMessageType t) : base(v, t) {} }
    public class OpportunityMessage : BaseMessage<OpportunityListView> { public OpportunityMessage() {} public OpportunityMessage(OpportunityListView v, EntityMessageType t) : base(v, t) {} }
}
