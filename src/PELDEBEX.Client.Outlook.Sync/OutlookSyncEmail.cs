/*
 * Holds an email entry for sync, together with a file name and a direction value, creating an
 * empty OutlookEmail so the inherited Id and Timestamp work at once.
 */
using PELDEBEX.Utils.Mail;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.Client.Outlook.Sync
{
    public class OutlookSyncEmail : OutlookSyncEntity
    {
        private string fileName;
        private OutlookEmail outlookEmail;
        private EmailDirection emailDirection;
        public string FileName { get => fileName; set => fileName = value; }
        public OutlookEmail OutlookEmail { get => outlookEmail; set => outlookEmail = value; }
        public EmailDirection EmailDirection { get => emailDirection; set => emailDirection = value; }
        /// <summary>
        /// Through the 'as' cast, an entry that is not an OutlookEmail becomes null; FileName and
        /// EmailDirection are kept separately and are not changed.
        /// </summary>
        public override OutlookEntry Entry
        {
            get
            {
                return OutlookEmail;
            }

            set
            {
                OutlookEmail = value as OutlookEmail;
            }
        }

        public OutlookSyncEmail()
        {
            OutlookEmail = new OutlookEmail();
        }
    }
}
