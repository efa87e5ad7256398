/*
 * Holds connection settings as three plain properties: a base Uri, an access id and a certificate
 * company name. Nothing is validated or defaulted, so each stays null until a caller assigns it.
 */
using System;

namespace PELDEBEX.ServerCluster.Sync.QuickBooks
{

    public class ClientDetails
    {

        #region Private Declarations

        private Uri baseAddress;
        private String accessId;
        private String certifacateCompanyName;

        #endregion

        #region Public Properties

        public Uri BaseAddress
        {
            get { return baseAddress; }
            set { baseAddress = value; }
        }

        public String AccessId
        {
            get { return accessId; }
            set { accessId = value; }
        }

        public String CertifacateCompanyName
        {
            get { return certifacateCompanyName; }
            set { certifacateCompanyName = value; }
        }

        #endregion

    }

}
