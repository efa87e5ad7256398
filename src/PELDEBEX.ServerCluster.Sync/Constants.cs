using System;

namespace PELDEBEX.ServerCluster.Sync
{
    public static class Constants
    {
        /// <summary>
        /// Used as the earliest sync time a pair can carry.
        /// </summary>
        public static readonly DateTime MinSyncDate = new DateTime(1971, 1, 1);

        // Names the contact and calendar syncs show in their progress and give their stored state file.
        public const string AccountType = "Microsoft 365";
        public const string ExternalType = "Microsoft 365";
        public const string ContactType = "Contact";
        public const string ContactTypePlural = "Contacts";
        public const string GuidAccountType = "Microsoft 365";
        public const string ExternalSourceName365 = "Microsoft 365";
        public const string JsonExtension = ".json";

        // Labels of contact phone numbers and addresses: a label that starts with one of these is
        // read as a work, home or mobile one.
        public const string LABEL_CONTACT_WORK = "Work";
        public const string LABEL_CONTACT_HOME = "Home";
        public const string LABEL_CONTACT_MOBILE = "Mobile (SMS)";
        public const string LABEL_CONTACT_OTHER = "Other";
        public const string LABEL_WORK_PHONE_NUMBER = "Work";
        public const string PHONE_NUMBER_NORMAL_WORK = "Business";
        public const string LABEL_HOME_PHONE_NUMBER = "Home";
        public const string LABEL_MOBILE_PHONE_NUMBER = "Mobile";
        public const string LABEL_MOBILE = "Cell";
    }
}
