/*
 * Extends SyncHeader<String> with a contact's first, middle and last name, main email and display
 * name. Each of these five properties is marked [DataMember] on a [DataContract] class, so a
 * DataContract serializer writes them by property. The [Serializable] attribute lets field-based
 * serializers write the private backing fields instead.
 */
using System;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Sync.QuickBooks
{

    [Serializable]
    [DataContract]
    public class QuickBooksContactHeader : SyncHeader<String>
    {

        #region Declarations

        private String firstName;
        private String middleName;
        private String lastName;

        private String mainEmail;

        /// <summary>
        /// DisplayName is stored on its own and nothing here builds it from the name parts, so
        /// updating FirstName or LastName leaves it unchanged.
        /// </summary>
        private String displayName;

        #endregion

        [DataMember]
        public String FirstName
        {
            get
            {
                return firstName;
            }
            set
            {
                firstName = value;
            }
        }

        [DataMember]
        public String MiddleName
        {
            get
            {
                return middleName;
            }
            set
            {
                middleName = value;
            }
        }

        [DataMember]
        public String LastName
        {
            get
            {
                return lastName;
            }
            set
            {
                lastName = value;
            }
        }

        [DataMember]
        public String MainEmail
        {
            get
            {
                return mainEmail;
            }
            set
            {
                mainEmail = value;
            }
        }

        [DataMember]
        public String DisplayName
        {
            get
            {
                return displayName;
            }
            set
            {
                displayName = value;
            }
        }

    }

}
