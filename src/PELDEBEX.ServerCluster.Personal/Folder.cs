using System;
using System.Collections.Generic;
using System.Linq;

namespace PELDEBEX.ServerCluster.Personal
{
    /// <summary>
    /// One synced folder of an account, used in the email, contact and calendar folder lists alike;
    /// the reminder, store and time zone members apply to calendar folders, the delete and download
    /// members to email folders. DeleteAfter here counts hours, unlike the account-level
    /// DeleteAfter.
    /// </summary>
    public class Folder
    {
        /// <summary>
        /// Gets or sets the relative folder path starting from the root folder.
        /// The root folder is the IMAP inbox, ex. INBOX.Subfolder1.Subfolder2
        /// For POP3 with EXCHANGE, the path is the display name of the root Inbox.
        /// </summary>
        public string Path { get; set; }

        /// <summary>
        /// Gets or sets the folder type.
        /// </summary>
        public FolderType Type { get; set; }

        /// <summary>
        /// For setting when the reminder will be notified.
        /// </summary>
        public List<EventReminder> Reminders { get; set; }

        /// <summary>
        /// Only for outlook server.
        /// </summary>
        public string StoreId { get; set; }

        /// <summary>
        /// Only for outlook server.
        /// </summary>
        public string EntryId { get; set; }

        /// <summary>
        /// Will be used when the reminders will be saved on this folder.
        /// </summary>
        public bool IsDefault { get; set; }

        /// <summary>
        /// For windows time zone id, the recurrence event needs this.
        /// </summary>
        public string DefaultTimeZoneId { get; set; }

        /// <summary>
        /// The delete email in the folder.
        /// </summary>
        public bool DeleteEmail { get; set; }

        /// <summary>
        /// In hours only.
        /// </summary>
        public int DeleteAfter { get; set; }

        /// <summary>
        /// Will be download the email in this folder.
        /// </summary>
        public bool DownloadEmail { get; set; }
    }

    /// <summary>
    /// A single reminder on a calendar folder. Minutes is nullable, so a reminder may carry a
    /// method with no offset set.
    /// </summary>
    public class EventReminder
    {
        /// <summary>
        /// Gets or sets the reminder method, can be an E-mail, SMS or Pop up.
        /// </summary>
        public ReminderMethod Method { get; set; }

        /// <summary>
        /// The minute when the reminder will fire.
        /// </summary>
        public int? Minutes { get; set; }
    }
}
