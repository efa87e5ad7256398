using System;
using System.IO;
using System.Windows.Forms;
using PELDEBEX.ServerCluster.License;

namespace PELDEBEX.Client.Global
{
    /// <summary>State of the running desktop client: its main window, the signed-in user, the licence's client
    /// features, its folders and the user's settings that the screens and the sync read.</summary>
    /// <summary>A server connection; Unsafe: not encrypted (http), so the background daemon fetches no files over it.</summary>
    public class Connection
    {
        public bool Unsafe { get; set; }
    }

    public static class Global
    {
        private static string tempPath;

        public static Form FrmMain { get; set; }

        public static Guid LoginUserId { get; set; }

        public static string LoginUserName { get; set; }

        /// <summary>The signed-in user as the contact that posts (a ticket's first entry): shown by their user name.</summary>
        public static string LoginContact => LoginUserName;

        public static string LoginUserPassword { get; set; }

        /// <summary>The signed-in user's client licence; while none is given, no licensed feature is enabled.</summary>
        public static ClientLicense License { get; set; }

        /// <summary>Whether the signed-in user's licence grants the feature.</summary>
        public static bool IsEnabled(ClientFeatureType feature)
        {
            return License != null && License.ClientFeatureTypes.Contains(feature);
        }

        /// <summary>Whether the client is signed in to the server.</summary>
        public static bool IsClientConnected { get; set; }

        /// <summary>Held while a downloaded mail file is moved into the client's cache.</summary>
        public static object DownloadingEmailLock { get; } = new object();

        /// <summary>The server connection the client signs in over.</summary>
        public static Connection CurrentConnection { get; } = new Connection();

        /// <summary>Subfolder (under TempPath unless another folder is given) for files fetched from the Outlook agent.</summary>
        public static string FileSet { get; } = "FileSet";

        /// <summary>Whether each client starts its own Outlook agent on its own port (default: one shared agent on 8086).</summary>
        public static bool AllowMultipleOutlookAgent { get; set; }

        /// <summary>Whether address forms list states and provinces by their abbreviations.</summary>
        public static bool PostAddressStateUseAbbreviation { get; set; }

        /// <summary>Country that a new address starts with.</summary>
        public static string DefaultCountry { get; set; }

        /// <summary>Country code that phone numbers without one are read in.</summary>
        public static string CurrentCountryCode { get; set; }

        /// <summary>Whether an SMS may go to any phone number, not only to those marked as able to take one.</summary>
        public static bool AllowSendSMSToAllPhoneNumbers { get; set; }

        public static bool UseRandomMessageIdIfOutlookEmailMessageIdIsEmpty { get; set; }

        public static bool OutlookSyncCompanyAsCustomFields { get; set; }

        /// <summary>The signed-in user's Outlook account that the Outlook sync runs for (null: none set up).</summary>
        public static PELDEBEX.ServerCluster.Module.OutlookAccount OutlookSyncAccount { get; set; }

        public static bool OutlookSyncUpdateContactDoNotRemoveCompanyLink { get; set; }

        /// <summary>Separator between the checked values that a multi-select custom-field list shows.</summary>
        public static char ComboCustomFieldSeparatorChar { get; set; } = ',';

        public static string TempPath
        {
            get
            {
                if (tempPath == null)
                {
                    tempPath = Path.Combine(Path.GetTempPath(), "PELDEBEX");
                    Directory.CreateDirectory(tempPath);
                }
                return tempPath;
            }
        }

        /// <summary>Folder of the client's own data files.</summary>
        public static string DataPath => Folder("Data");

        /// <summary>Folder of the mail files that the client writes for sending.</summary>
        public static string OutgoingEmailPath => Folder("OutgoingEmail");

        private static string Folder(string name)
        {
            string path = Path.Combine(TempPath, name);
            Directory.CreateDirectory(path);
            return path;
        }

        /// <summary>Whether a phone line (the phone system's) is set up for the signed-in user.</summary>
        public static bool IfLineEnabled { get; set; }

        /// <summary>The phone line account of the signed-in user (empty when none).</summary>
        public static string LineAccount { get; set; } = "";

        /// <summary>Whether the calendar shows a calendar that another user shares.</summary>
        public static bool IsViewingSharedCalendar { get; set; }

        /// <summary>Whether the roster's print-label window offers its layout settings (kept on the server per user).</summary>
        public static bool ShowRosterPrintSettings { get; set; }
    }
}
