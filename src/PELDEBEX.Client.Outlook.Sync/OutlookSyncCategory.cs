/*
 * Holds a category entry for sync, creating an empty OutlookCategory so that the inherited Id and
 * Timestamp can be used at once.
 */
using PELDEBEX.ServerCluster.Client;

namespace PELDEBEX.Client.Outlook.Sync
{
    public class OutlookSyncCategory : OutlookSyncEntity
    {
        private OutlookCategory outlookCategory;

        public OutlookCategory OutlookCategory { get => outlookCategory; set => outlookCategory = value; }
        /// <summary>
        /// A value that is not an OutlookCategory becomes null through the 'as' cast.
        /// </summary>
        public override OutlookEntry Entry
        {
            get
            {
                return OutlookCategory;
            }

            set
            {
                OutlookCategory = value as OutlookCategory;
            }
        }

        public OutlookSyncCategory()
        {
            OutlookCategory = new OutlookCategory();
        }
    }
}
