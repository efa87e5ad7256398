using System;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Entity
{
    /// <summary>
    /// Class ContactHeader
    /// </summary>
    [Serializable]
    [Object.Item("ClipadContactHeader", true, new string[] { })]
    public class ClipadContactHeader : ObjectBase<ClipadContactHeader>
    {
        #region Constructors
        /// <summary>
        /// Constructor of a new contact header
        /// </summary>
        public ClipadContactHeader()
        { }

        /// <summary>
        /// Constructor of a minimal contact header
        /// </summary>
        /// <param name="contactId">The id of the contact linked to the header</param>
        /// <param name="userId">The User linked to the contact header</param>
        public ClipadContactHeader(Guid contactId, Guid userId)
        {
            // ClipadId, LastSync, LastSyncExternal and IsDeleted keep their defaults: null,
            // DateTime.MinValue and false.
            this.ContactId = contactId;
            this.UserId = userId;
        }
        #endregion

        #region Method
        /// <summary>
        /// Allows an easy transition to ClipadContactHeaderLong
        /// </summary>
        /// <param name="contactHeaderLong"><see cref="ClipadContactHeaderLong"/></param>
        public void SetContactHeader(ClipadContactHeaderLong contactHeaderLong)
        {
            // The long header keeps the contact id in Id, so it maps back to ContactId here.
            this.ContactId = contactHeaderLong.Id;
            this.UserId = contactHeaderLong.UserId;
            // Every field of the long header is copied, so a round trip through
            // ClipadContactHeaderLong keeps the whole sync state.
            this.ClipadId = contactHeaderLong.ClipadId;
            this.LastSync = contactHeaderLong.LastSync;
            this.LastSyncExternal = contactHeaderLong.LastSyncExternal;
            this.IsDeleted = contactHeaderLong.IsDeleted;
        }
        #endregion

        // Stored as a string, unlike the Guid ids, because it holds the external service's id for
        // the contact.
        string _ClipadId;
        /// <summary>
        /// Id of the contact in Clipad.
        /// </summary>
        [Object.Field("ClipadId")]
        public string ClipadId
        {
            get { return _ClipadId; }
            set { _ClipadId = value; }
        }




        Guid _UserId;
        /// <summary>
        /// Id of the user the contact belongs to
        /// </summary>
        [Object.Field("UserId")]
        public Guid UserId
        {
            get { return _UserId; }
            set { _UserId = value; }
        }



        Guid _ContactId;
        /// <summary>
        /// Id of the contact each header describes
        /// </summary>
        [Object.Field("ContactId")]
        public Guid ContactId
        {
            get { return _ContactId; }
            set { _ContactId = value; }
        }



        // LastSync and LastSyncExternal are kept apart so changes on each side can be compared
        // with their own last sync time.
        DateTime _LastSync;
        /// <summary>
        /// Indicates the last date and time JalneLixserver
        /// WRITE access the contact.
        /// </summary>
        [Object.Field("LastSync")]
        public DateTime LastSync
        {
            get { return _LastSync; }
            set { _LastSync = value; }
        }




        DateTime _LastSyncExternal;
        /// <summary>
        /// Indicates the last date and time JalneLixServer
        /// read the contact on Clipad.
        /// </summary>
        [Object.Field("LastSyncExternal")]
        public DateTime LastSyncExternal
        {
            get { return _LastSyncExternal; }
            set { _LastSyncExternal = value; }
        }

        // The contact is flagged rather than removed, so the header row keeps the link to ClipadId
        // for a later sync.
        bool _IsDeleted;
        /// <summary>
        /// Indicates whether the contact has been deleted or not.
        /// </summary>
        [Object.Field("IsDeleted")]
        public bool IsDeleted
        {
            get { return _IsDeleted; }
            set { _IsDeleted = value; }
        }
        
    }
}
