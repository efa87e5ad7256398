/*
 * Holds the Outlook-side sync settings: a URL, a profile name, the folders to sync, default
 * folders for incoming and outgoing mail, a default category color, two contact options and lists
 * of mail folders. Several setters return the same instance, so a configuration can be built as a
 * single chain such as new OutlookSyncConfig().SetUrl(u).SetDefaultFolder(f). Profile, the two
 * flags and the email folder lists have no chained setter and are set through their properties. No
 * value is checked or defaulted, so any member left unset stays null or false.
 */
using System.CodeDom.Compiler;
using System.Collections.Generic;
using PELDEBEX.Client.Outlook.Model;
using PELDEBEX.ServerCluster.Sync;

namespace PELDEBEX.Client.Outlook.Sync
{
    public class OutlookSyncConfig : SyncConfig
    {
        private string url;
        private string profile;
        private IList<OutlookFolder> outlookFolders;
        private OutlookFolder defaultFolder;
        private OutlookFolder defaultIncomingFolder;
        private OutlookFolder defaultOutgoingFolder;
        /// <summary>
        /// Read and written through the OutlookCategoryColor property, not through a property named
        /// after the field.
        /// </summary>
        private OutlookCategoryColor defaultCategoryColor;
        private bool outlookSyncCompanyAsCustomFields;
        private IList<OutlookFolder> incomingEmailFolders;
        private IList<OutlookFolder> outgoingEmailFolders;
        private bool outlookSyncUpdateContactDoNotRemoveCompanyLink;

        public string Url { get => url; set => url = value; }
        public string Profile { get => profile; set => profile = value; }
        public IList<OutlookFolder> OutlookFolders { get => outlookFolders; set => outlookFolders = value; }
        public OutlookFolder DefaultFolder { get => defaultFolder; set => defaultFolder = value; }
        public OutlookFolder DefaultIncomingFolder { get => defaultIncomingFolder; set => defaultIncomingFolder = value; }
        public OutlookFolder DefaultOutgoingFolder { get => defaultOutgoingFolder; set => defaultOutgoingFolder = value; }
        /// <summary>
        /// Backed by defaultCategoryColor; SetDefaultCategoryColor writes the same value.
        /// </summary>
        public OutlookCategoryColor OutlookCategoryColor { get => defaultCategoryColor; set => defaultCategoryColor = value; }
        public bool OutlookSyncCompanyAsCustomFields { get => outlookSyncCompanyAsCustomFields; set => outlookSyncCompanyAsCustomFields = value; }
        public IList<OutlookFolder> IncomingEmailFolders { get => incomingEmailFolders; set => incomingEmailFolders = value; }
        public IList<OutlookFolder> OutgoingEmailFolders { get => outgoingEmailFolders; set => outgoingEmailFolders = value; }
        public bool OutlookSyncUpdateContactDoNotRemoveCompanyLink { get => outlookSyncUpdateContactDoNotRemoveCompanyLink; set => outlookSyncUpdateContactDoNotRemoveCompanyLink = value; }

        /// <summary>
        /// Every Set method assigns its argument unchanged, null included, and returns this so that
        /// calls can be chained.
        /// </summary>
        public OutlookSyncConfig SetUrl(string url)
        {
            Url = url;
            return this;
        }

        /// <summary>
        /// The list is stored by reference, so later changes the caller makes to it show up in
        /// OutlookFolders.
        /// </summary>
        public OutlookSyncConfig SetSyncFolders(List<OutlookFolder> outlookFolders)
        {
            OutlookFolders = outlookFolders;
            return this;
        }

        public OutlookSyncConfig SetDefaultFolder(OutlookFolder outlookFolder)
        {
            DefaultFolder = outlookFolder;
            return this;
        }

        public OutlookSyncConfig SetDefaultCategoryColor(OutlookCategoryColor color)
        {
            OutlookCategoryColor = color;
            return this;
        }

        public OutlookSyncConfig SetDefaultIncomingFolder(OutlookFolder incomingFolder)
        {
            DefaultIncomingFolder = incomingFolder;
            return this;
        }

        public OutlookSyncConfig SetDefaultOutgoingFolder(OutlookFolder outgoingFolder)
        {
            DefaultOutgoingFolder = outgoingFolder;
            return this;
        }
    }
}
