/*
 * Extends QuickBooksSyncConfig with the settings for an online connection: a
 * QuickBooksSessionDetails object, a consumer key and its secret, and a services-type string. All
 * are unchecked get/set properties left null until assigned. The class is [Serializable], so the
 * secret is written along with the rest when the config is serialized.
 */
using System;

namespace PELDEBEX.ServerCluster.Sync.QuickBooks
{

    [Serializable]
    public class QuickBooksOnlineConfig : QuickBooksSyncConfig
    {

        #region Declarations

        private QuickBooksSessionDetails sessionDetails;
        private String consumerKeySecret;
        private String consumerKey;
        private String servicesType;

        #endregion

        #region Public Properties

        public QuickBooksSessionDetails SessionDetails
        {
            get { return sessionDetails; }
            set { sessionDetails = value; }
        }

        public String ConsumerKey
        {
            get { return consumerKey; }
            set { consumerKey = value; }
        }

        public String ConsumerKeySecret
        {
            get { return consumerKeySecret; }
            set { consumerKeySecret = value; }
        }

        public String ServicesType
        {
            get { return servicesType; }
            set { servicesType = value; }
        }

        #endregion

    }

}
