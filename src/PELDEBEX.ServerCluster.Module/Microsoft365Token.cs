/*
 * Holds a Microsoft 365 refresh token, access token and expiry, stored through the Field-tagged
 * members and exchanged through the DataMember properties. The two token strings are kept in their
 * backing fields only in encrypted form: setters encrypt through Encryption.EncryptRegistry and
 * getters decrypt through Encryption.DecryptRegistry. Null or empty input is mapped to
 * string.Empty without calling either. Hashing and equality work on the decrypted property values,
 * chaining from the ObjectBase result, and the operators reuse those methods.
 */
using System;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Module
{
    /// <summary>
    /// Microsoft365Token
    /// </summary>
    [Serializable]
    [ItemAttribute("Microsoft365Token")]
    [DataContract]
    public class Microsoft365Token : ObjectBase, IEquatable<Microsoft365Token>
    {
        #region Data members

        /// <summary>
        /// Holds ciphertext, or string.Empty when no token was set; read it through RefreshToken to
        /// get the plain value.
        /// </summary>
        [Field("RefreshToken")]
        private string m_refreshToken;

        [Field("AccessToken")]
        private string m_accessToken;

        #endregion Data members

        #region Properties

        /// <summary>
        /// RefreshToken
        /// </summary>
        [DataMember]
        public string RefreshToken
        {
            get
            {
                // Empty storage short-circuits to string.Empty, so DecryptRegistry is only called
                // on stored ciphertext.
                if (string.IsNullOrEmpty(m_refreshToken))
                    return string.Empty;

                return Encryption.DecryptRegistry(m_refreshToken);
            }
            // Null and empty both store string.Empty, so setting null and reading back yields ""
            // rather than null.
            set => m_refreshToken =
                string.IsNullOrEmpty(value) ? string.Empty : Encryption.EncryptRegistry(value);
        }

        /// <summary>
        /// AccessToken
        /// </summary>
        [DataMember]
        public string AccessToken
        {
            get
            {
                if (string.IsNullOrEmpty(m_accessToken))
                    return string.Empty;

                return Encryption.DecryptRegistry(m_accessToken);
            }
            // Same rule as RefreshToken: null and empty collapse to string.Empty, and only
            // non-empty values are encrypted.
            set => m_accessToken =
                string.IsNullOrEmpty(value) ? string.Empty : Encryption.EncryptRegistry(value);
        }

        /// <summary>
        /// ExpiredDate
        /// </summary>
        [DataMember]
        [Field("ExpiredDate")]
        public DateTime ExpiredDate { get; set; }

        #endregion Properties

        #region Methods overwrites

        /// <summary>
        /// Computes the hash code
        /// </summary>
        public override int GetHashCode()
        {
            var hash = base.GetHashCode();
            // Reads the properties rather than the fields, so each hash call decrypts both tokens
            // and hashes their plain text.
            var objHasCode = EquatableUtils.GetObjectHashCode(RefreshToken, hash);
            hash = EquatableUtils.GetObjectHashCode(AccessToken, objHasCode);
            // ExpiredDate is folded in last; the chain order RefreshToken, AccessToken,
            // ExpiredDate fixes the result, so reordering these lines changes every hash.
            objHasCode = EquatableUtils.GetObjectHashCode(ExpiredDate, hash);
            return objHasCode;
        }

        public bool Equals(Microsoft365Token other)
        {
            if (!base.Equals(other)) return false;

            // Evaluation short-circuits left to right, so a refresh-token mismatch skips
            // decrypting the access tokens on both sides.
            var isEqual =
                   EquatableUtils.EqualTo(RefreshToken, other.RefreshToken)
                && EquatableUtils.EqualTo(AccessToken, other.AccessToken)
                && EquatableUtils.EqualTo(ExpiredDate, other.ExpiredDate);

            return isEqual;
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(obj, this)) return true;
            if (obj == null) return false;
            // An exact runtime type match, so a Microsoft365TokenHistory passed to a plain
            // Microsoft365Token here is rejected, and the reverse is rejected too.
            if (obj.GetType() != GetType()) return false;

            var objCasted = (Microsoft365Token)obj;
            var returnValue = Equals(objCasted);

            return returnValue;
        }

        public static bool operator ==(Microsoft365Token obj1, Microsoft365Token obj2)
        {
            if (ReferenceEquals(obj1, obj2)) return true;
            if (obj1 is null || obj2 is null) return false;

            var returnValue = obj1.Equals(obj2);
            return returnValue;
        }

        public static bool operator !=(Microsoft365Token obj1, Microsoft365Token obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(Microsoft365Token obj1, object obj2)
        {
            if (ReferenceEquals(obj1, obj2)) return true;
            if (obj1 is null || obj2 is null) return false;

            var returnValue = obj1.Equals(obj2);
            return returnValue;
        }

        public static bool operator !=(Microsoft365Token obj1, object obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(object obj1, Microsoft365Token obj2)
        {
            if (ReferenceEquals(obj1, obj2)) return true;
            if (obj1 is null || obj2 is null) return false;

            // The arguments are swapped so the token's own Equals(object) decides, keeping this
            // overload consistent with the one taking the token first.
            var returnValue = obj2.Equals(obj1);
            return returnValue;
        }

        public static bool operator !=(object obj1, Microsoft365Token obj2)
        {
            return !(obj1 == obj2);
        }
        #endregion Methods overwrites
    }
}
