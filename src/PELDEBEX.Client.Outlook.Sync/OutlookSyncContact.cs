/*
 * Holds a contact entry for sync, creating an empty OutlookContact so that the inherited Id and
 * Timestamp can be used at once.
 */
using PELDEBEX.ServerCluster.Client;

namespace PELDEBEX.Client.Outlook.Sync
{
    public class OutlookSyncContact : OutlookSyncEntity
    {
        private OutlookContact outlookContact;

        public OutlookContact OutlookContact { get => outlookContact; set => outlookContact = value; }
        /// <summary>
        /// Assigning an entry that is not an OutlookContact stores null through the 'as' cast.
        /// </summary>
        public override OutlookEntry Entry
        {
            get
            {
                return OutlookContact;
            }

            set
            {
                OutlookContact = value as OutlookContact;
            }
        }

        public OutlookSyncContact()
        {
            OutlookContact = new OutlookContact();
        }
    }

}
