using System;
using System.Collections.Generic;
using PELDEBEX.ServerCluster.Client;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Property;
using PhoneNumber = PELDEBEX.ServerCluster.Property.PhoneNumber;

namespace PELDEBEX.Client.Access.Proxy
{
    public partial interface IClientImpl
    {
        IPhoneDB PhoneDB { get; }
    }

    /// <summary>Calls: the entity calls, and the links between calls and the contacts or companies that hold their numbers.</summary>
    public interface IPhoneDB : IEntityDB<Phone, PhoneListView>
    {
        /// <summary>The local path of a call's recording or voicemail file.</summary>
        string ReadPath(Guid fileId);

        /// <summary>Links the calls of the contact's numbers to the contact once it is saved.</summary>
        IList<Phone> OnUpdateContact(ContactLong contactLong);

        IList<Phone> ScanAndAddRelatedPhoneToContact(Guid phoneOwnerId, Guid contactId, IList<PhoneNumber> phoneNumbers);

        IList<Phone> ScanAndAddRelatedPhoneToCompany(Guid phoneOwnerId, Guid companyId, IList<PhoneNumber> phoneNumbers);
    }

    public partial class ClientImpl
    {
        private IPhoneDB phoneDB;

        /// <summary>Calls through api/Phone and the server's IPhoneService and IPhoneRelationService.</summary>
        public IPhoneDB PhoneDB => phoneDB ??= new PhoneEntityDB(connection);

        private sealed class PhoneEntityDB : ServiceEntityDB<Phone, PhoneListView>, IPhoneDB
        {
            public PhoneEntityDB(ServerConnection connection) : base(connection, "Phone") { }

            /// <summary>The recording or voicemail is a stored file: its local copy.</summary>
            public string ReadPath(Guid fileId) => new Services(Connection).DownloadFromServerToClient(fileId);

            public IList<Phone> OnUpdateContact(ContactLong contactLong) =>
                Connection.Invoke<List<Phone>>("IPhoneRelationService", "OnContactUpdated", contactLong);

            public IList<Phone> ScanAndAddRelatedPhoneToContact(Guid phoneOwnerId, Guid contactId, IList<PhoneNumber> phoneNumbers) =>
                Connection.Invoke<List<Phone>>("IPhoneRelationService", nameof(ScanAndAddRelatedPhoneToContact), phoneOwnerId, contactId, phoneNumbers);

            public IList<Phone> ScanAndAddRelatedPhoneToCompany(Guid phoneOwnerId, Guid companyId, IList<PhoneNumber> phoneNumbers) =>
                Connection.Invoke<List<Phone>>("IPhoneRelationService", nameof(ScanAndAddRelatedPhoneToCompany), phoneOwnerId, companyId, phoneNumbers);
        }
    }
}

namespace PELDEBEX.Client.Access.Proxy
{
    /// <summary>Numbers that the call and text lists paste onto a contact or company: no server service adds them.</summary>
    public static class PhoneNumberCalls
    {
        public static IList<PhoneNumber> AddPhoneNumbers(this IContactDB contactDB, Guid contactId, IList<PhoneNumber> phoneNumbers) =>
            throw new NotSupportedException("The server offers no call to add phone numbers to a contact.");

        public static IList<PhoneNumber> AddPhoneNumbers(this ICompanyDB companyDB, Guid companyId, IList<PhoneNumber> phoneNumbers) =>
            throw new NotSupportedException("The server offers no call to add phone numbers to a company.");
    }
}
