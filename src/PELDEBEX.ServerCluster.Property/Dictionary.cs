/*
 * Defines three plain data holders: one pairs a user Guid with an extension string and is tagged
 * with Item and Field attributes, and two list views hold the parts of a phone number and of a
 * postal address as strings. The two view classes do not assign their fields directly; every
 * setter passes the backing field by reference to the inherited SetValue together with a matching
 * StringTable key, so each property reports under its own name.
 */
using System;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Property
{
    [Item("UserExtension", true)]
    [Serializable]
    public class UserExtension : ObjectBase
    {
        private Guid _userId;

        private string _extension;

        /// <summary>
        /// The parameterless constructor leaves UserId as Guid.Empty and Extension as null until
        /// the properties are set.
        /// </summary>
        public UserExtension()
        {
        }

        /// <summary>
        /// Assigns through the properties rather than the fields, so any logic later added to the
        /// setters also runs here.
        /// </summary>
        public UserExtension(Guid userId, string extension)
        {
            UserId = userId;
            Extension = extension;
        }

        [Field("UserId")]
        public Guid UserId
        {
            get { return _userId; }
            set { _userId = value; }
        }

        [Field("Extension")]
        public string Extension
        {
            get { return _extension; }
            set { _extension = value; }
        }
    }

    /// <summary>
    /// Each setter hands its field by reference to SetValue with the StringTable entry of the same
    /// name, so SetValue itself stores the new value into the field.
    /// </summary>
    [DataContract]
    [Serializable]
    public class PhoneNumberListView : NotifiableObject
    {
        private string m_countryCode;
        private string m_areaCode;
        private string m_localNumber;
        private string m_extension;

        [DataMember]
        public string CountryCode
        {
            get { return m_countryCode; }
            set { this.SetValue(ref m_countryCode, value, StringTable.CountryCode); }
        }

        [DataMember]
        public string AreaCode
        {
            get { return m_areaCode; }
            set { this.SetValue(ref m_areaCode, value, StringTable.AreaCode); }
        }

        [DataMember]
        public string LocalNumber
        {
            get { return m_localNumber; }
            set { this.SetValue(ref m_localNumber, value, StringTable.LocalNumber); }
        }

        [DataMember]
        public string Extension
        {
            get { return m_extension; }
            set { this.SetValue(ref m_extension, value, StringTable.Extension); }
        }
    }

    /// <summary>
    /// Follows the same SetValue pattern as the phone view; Country, Region and City are free
    /// strings with no check on format or emptiness.
    /// </summary>
    [DataContract]
    [Serializable]
    public class PostAddressListView : NotifiableObject
    {
        private string m_country;
        private string m_region;
        private string m_city;

        [DataMember]
        public string Country
        {
            get { return m_country; }
            set { this.SetValue(ref m_country, value, StringTable.Country); }
        }

        [DataMember]
        public string Region
        {
            get { return m_region; }
            set { this.SetValue(ref m_region, value, StringTable.Region); }
        }

        [DataMember]
        public string City
        {
            get { return m_city; }
            set { this.SetValue(ref m_city, value, StringTable.City); }
        }
    }
}
