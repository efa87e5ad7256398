using PELDEBEX.ServerCluster.Module;

namespace PELDEBEX.Client.Outlook.Sync
{
    /// <summary>
    /// Type converter extension class.
    /// </summary>
    public static class TypeConverterExtension
    {
        /// <summary>
        /// Translate outlook type to entity type
        /// </summary>
        /// <param name="outlookType">Outlook type</param>
        /// <returns>Entity type</returns>
        public static OutlookSyncEntityType? TranslateOutlookTypeToEntityType(this Client.Outlook.OutlookType outlookType)
        {
            // Any Outlook type not listed here has no sync entity type and yields null. Category
            // is never produced by this mapping.
            switch (outlookType)
            {
                case Client.Outlook.OutlookType.Contact:
                    return OutlookSyncEntityType.Contact;
                case Client.Outlook.OutlookType.Mail:
                    return OutlookSyncEntityType.Email;
                case Client.Outlook.OutlookType.Meeting:
                    return OutlookSyncEntityType.Calendar;
            }
            return null;
        }
    }
}
