using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using Newtonsoft.Json;
using PELDEBEX.ServerCluster.Client;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Object;
using PhoneNumber = PELDEBEX.ServerCluster.Property.PhoneNumber;

namespace PELDEBEX.Client.Access.Proxy
{
    public partial interface IClientImpl
    {
        ISMSMainDB SMSMainDB { get; }
        ISMSDetailDB SMSDetailDB { get; }
        IUserSMSNumberDB UserSMSNumberDB { get; }
        IObjectDB<MessageTemplate> SMSTemplateDB { get; }
        IPhoneNumberDB PhoneNumberDB { get; }
    }

    /// <summary>The phone numbers of contacts and companies.</summary>
    public interface IPhoneNumberDB
    {
        /// <summary>The entity's phone numbers.</summary>
        IList<PhoneNumber> ReadAll(Entity entity);
    }

    /// <summary>Text conversations: the entity calls, and the links between conversations and the contacts or companies that hold their numbers.</summary>
    public interface ISMSMainDB : IEntityDB<SMSMain, SMSMainListView>
    {
        /// <summary>Links the conversations of the contact's numbers to the contact once it is saved.</summary>
        IList<SMSMain> OnUpdateContact(ContactLong contactLong);

        IList<SMSMain> ScanAndAddRelatedSMSToContact(Guid smsOwnerId, Guid contactId, string contactName, IList<PhoneNumber> phoneNumbers);

        IList<SMSMain> ScanAndAddRelatedSMSToCompany(Guid smsOwnerId, Guid companyId, string companyName, IList<PhoneNumber> phoneNumbers);
    }

    /// <summary>The texts of a conversation: read a page, mark as read, send.</summary>
    public interface ISMSDetailDB
    {
        /// <summary>One page (1-based) of the conversation's texts, oldest first.</summary>
        ListResponse<SMSDetail> LoadAll(Guid smsMainId, int pageIndex, int pageSize);

        SMSMain MarkAsRead(IList<Guid> ids);

        /// <summary>Sends a text through the server's SMS provider; the conversation and text as saved.</summary>
        SMSInfo Send(SMSSendDetailArgs args);
    }

    /// <summary>The users' sending numbers.</summary>
    public interface IUserSMSNumberDB
    {
        IList<UserSMSNumber> LoadAll();

        /// <summary>The user's sending numbers.</summary>
        IList<UserSMSNumber> Read(Guid userId);
    }

    public partial class ClientImpl
    {
        private ISMSMainDB smsMainDB;
        private SMSServices smsServices;
        private IObjectDB<MessageTemplate> smsTemplateDB;

        /// <summary>Conversations through api/SMSMain and the server's ISMSMainService and ISMSMainRelationService.</summary>
        public ISMSMainDB SMSMainDB => smsMainDB ??= new SMSMainEntityDB(connection);

        /// <summary>Texts through api/SMSDetail, the server's ISMSDetailService and ISMSMessageSendService.</summary>
        public ISMSDetailDB SMSDetailDB => smsServices ??= new SMSServices(connection);

        /// <summary>Sending numbers through api/UserSMSNumber and the server's IUserSMSNumberService.</summary>
        public IUserSMSNumberDB UserSMSNumberDB => smsServices ??= new SMSServices(connection);

        /// <summary>Message templates through api/MessageTemplate.</summary>
        public IObjectDB<MessageTemplate> SMSTemplateDB => smsTemplateDB ??= new ObjectDB<MessageTemplate>(connection, "MessageTemplate");

        /// <summary>Phone numbers through the server's IPhoneNumberService.</summary>
        public IPhoneNumberDB PhoneNumberDB => smsServices ??= new SMSServices(connection);

        private sealed class SMSMainEntityDB : ServiceEntityDB<SMSMain, SMSMainListView>, ISMSMainDB
        {
            public SMSMainEntityDB(ServerConnection connection) : base(connection, "SMSMain") { }

            public IList<SMSMain> OnUpdateContact(ContactLong contactLong) =>
                Connection.Invoke<List<SMSMain>>("ISMSMainRelationService", "OnContactUpdated", contactLong);

            public IList<SMSMain> ScanAndAddRelatedSMSToContact(Guid smsOwnerId, Guid contactId, string contactName, IList<PhoneNumber> phoneNumbers) =>
                Connection.Invoke<List<SMSMain>>("ISMSMainRelationService", nameof(ScanAndAddRelatedSMSToContact), smsOwnerId, contactId, contactName, phoneNumbers);

            public IList<SMSMain> ScanAndAddRelatedSMSToCompany(Guid smsOwnerId, Guid companyId, string companyName, IList<PhoneNumber> phoneNumbers) =>
                Connection.Invoke<List<SMSMain>>("ISMSMainRelationService", nameof(ScanAndAddRelatedSMSToCompany), smsOwnerId, companyId, companyName, phoneNumbers);
        }

        private sealed class SMSServices : ISMSDetailDB, IUserSMSNumberDB, IPhoneNumberDB
        {
            private readonly ServerConnection connection;
            private readonly ObjectDB<UserSMSNumber> numbers;

            public SMSServices(ServerConnection connection)
            {
                this.connection = connection;
                numbers = new ObjectDB<UserSMSNumber>(connection, "UserSMSNumber");
            }

            public ListResponse<SMSDetail> LoadAll(Guid smsMainId, int pageIndex, int pageSize)
            {
                var filter = JsonConvert.SerializeObject(new[] { new Filter(nameof(SMSDetail.SMSMainId), smsMainId.ToString(), FilterOperation.EqualsTo) });
                var sort = JsonConvert.SerializeObject(new[] { new Sorter(nameof(SMSDetail.SentOn), SortDirection.Ascending) });
                return connection.Send<ListResponse<SMSDetail>>(HttpMethod.Get,
                    $"api/SMSDetail?filter={Uri.EscapeDataString(filter)}&sort={Uri.EscapeDataString(sort)}&pageSize={pageSize}&pageNumber={pageIndex}");
            }

            public SMSMain MarkAsRead(IList<Guid> ids) => connection.Invoke<SMSMain>("ISMSDetailService", nameof(MarkAsRead), ids);

            public SMSInfo Send(SMSSendDetailArgs args) => connection.Invoke<SMSInfo>("ISMSMessageSendService", nameof(Send), args);

            public IList<UserSMSNumber> LoadAll() => numbers.LoadAll();

            public IList<PhoneNumber> ReadAll(Entity entity) =>
                connection.Invoke<Dictionary<Guid, List<PhoneNumber>>>("IPhoneNumberService", "LoadAllPhoneNumbers", entity.EntityType)
                    .TryGetValue(entity.Id, out var phoneNumbers) ? phoneNumbers : new List<PhoneNumber>();

            public IList<UserSMSNumber> Read(Guid userId) => connection.Invoke<List<UserSMSNumber>>("IUserSMSNumberService", "LoadAllByUserId", userId);
        }
    }
}
