using System;
using System.Collections.Generic;
using System.Linq;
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
    /// <summary>Numbers that the call and text lists paste onto a contact or company: the server's contact or company service reads the
    /// whole record, which takes the numbers it does not hold yet and is updated; those numbers are returned, null for no such record.</summary>
    public static class PhoneNumberCalls
    {
        public static IList<PhoneNumber> AddPhoneNumbers(this IContactDB contactDB, Guid contactId, IList<PhoneNumber> phoneNumbers) =>
            AddTo<ContactLong>("PELDEBEX.ServerCluster.Client.IContactService", contactId, phoneNumbers, contact => contact.Contact == null ? null : contact.PhoneNumbers);

        public static IList<PhoneNumber> AddPhoneNumbers(this ICompanyDB companyDB, Guid companyId, IList<PhoneNumber> phoneNumbers) =>
            AddTo<CompanyLong>("PELDEBEX.ServerCluster.Client.ICompanyService", companyId, phoneNumbers, company => company.Company == null ? null : company.PhoneNumbers);

        private static IList<PhoneNumber> AddTo<T>(string service, Guid id, IList<PhoneNumber> phoneNumbers, Func<T, IList<PhoneNumber>> heldNumbers)
        {
            var record = ServerProvider.Server.Connection.Invoke<T>(service, "Get", id);
            var held = heldNumbers(record);
            if (held == null)
            {
                return null;
            }
            var added = phoneNumbers.Where(number => held.All(h => h.FullNumber != number.FullNumber)).GroupBy(number => number.FullNumber).Select(g => g.First()).ToList();
            added.ForEach(held.Add);
            ServerProvider.Server.Connection.Invoke<T>(service, "Update", record);
            return added;
        }
    }
}
