/*
 * Holds the connection details for a QuickBooks Desktop server: server name, port, certificate
 * company name and an access id kept only in encrypted form. The plaintext AccessId property
 * encrypts on write and decrypts on read through Encryption. Only EncryptedAccessId is stored and
 * serialized. Equality and hashing use the decrypted access id together with the other three
 * values.
 */
using Newtonsoft.Json;
using System;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Module
{
	[Serializable]
	[System.Runtime.Serialization.DataContractAttribute()]
	public class QuickBooksDesktopDetails : IEquatable<QuickBooksDesktopDetails>
	{

		private string serverName;
		[System.Runtime.Serialization.DataMember()]
		public string ServerName
		{
			get
			{
				return serverName;
			}
			set
			{
				serverName = value;
			}
		}

		private int port;
		[System.Runtime.Serialization.DataMember()]
		public int Port
		{
			get
			{
				return port;
			}
			set
			{
				port = value;
			}
		}

		/// <summary>
		/// This property is not a DataMember and is marked JsonIgnore, so neither DataContract nor
		/// Json.NET serialization writes the plaintext. Blank or whitespace input is stored as an
		/// empty EncryptedAccessId. An empty or whitespace cipher text reads back as an empty
		/// string without calling DecryptRegistry.
		/// </summary>
		[JsonIgnore]
		public string AccessId
		{
			get
			{
				return string.IsNullOrWhiteSpace(EncryptedAccessId) == true ? "" : Encryption.DecryptRegistry(EncryptedAccessId);
			}
			set
			{
				if (string.IsNullOrWhiteSpace(value) == true)
					EncryptedAccessId = "";
				else
					EncryptedAccessId = Encryption.EncryptRegistry(value);
			}
		}

		private string encryptedAccessId;
		[System.Runtime.Serialization.DataMember()]
		public string EncryptedAccessId
		{
			get
			{
				return encryptedAccessId;
			}
			set
			{
				encryptedAccessId = value;
			}
		}

		private string companyName;
		[System.Runtime.Serialization.DataMember()]
		public string CertificateCompanyName
		{
			get
			{
				return companyName;
			}
			set
			{
				companyName = value;
			}
		}

		/// <summary>
		/// Hashes the decrypted AccessId, so each call runs DecryptRegistry whenever a cipher text
		/// is present. Two objects whose cipher texts differ but decrypt to the same value feed the
		/// same input here.
		/// </summary>
		public override int GetHashCode()
		{
			var ret = EquatableUtils.GetObjectHashCode(ServerName);
			ret = EquatableUtils.GetObjectHashCode(Port, ret);
			ret = EquatableUtils.GetObjectHashCode(AccessId, ret);
			ret = EquatableUtils.GetObjectHashCode(CertificateCompanyName, ret);

			return ret;
		}
		public bool Equals(QuickBooksDesktopDetails other)
		{
			if ((object)other == (object)this)
				return true;

			if (other == (QuickBooksDesktopDetails)null)
				return false;

			// Compares AccessId after decryption, not EncryptedAccessId, which matches the hash,
			// and stops at the first differing value.
			return ServerName.EqualTo(other.ServerName) && AccessId.EqualTo(other.AccessId) && Port.EqualTo(other.Port) && CertificateCompanyName.EqualTo(other.CertificateCompanyName);
		}
		public override bool Equals(object obj)
		{
			if (obj == (object)this)
			{
				return true;
			}
			if (obj == null)
			{
				return false;
			}
			if (obj.GetType() != GetType())
			{
				return false;
			}
			return Equals((QuickBooksDesktopDetails)obj);
		}
		public static bool operator ==(QuickBooksDesktopDetails obj1, QuickBooksDesktopDetails obj2)
		{
			if ((object)obj1 == (object)obj2)
			{
				return true;
			}
			if ((object)obj1 == (object)null || (object)obj2 == (object)null)
			{
				return false;
			}
			return obj1.Equals(obj2);
		}
		public static bool operator !=(QuickBooksDesktopDetails obj1, QuickBooksDesktopDetails obj2)
		{
			return !(obj1 == obj2);
		}

		public static bool operator ==(QuickBooksDesktopDetails obj1, object obj2)
		{
			if ((object)obj1 == obj2)
			{
				return true;
			}
			if (obj1 == null || obj2 == null)
			{
				return false;
			}
			return obj1.Equals(obj2);
		}
		public static bool operator !=(QuickBooksDesktopDetails obj1, object obj2)
		{
			return !(obj1 == obj2);
		}

		/// <summary>
		/// Defers to the right operand's Equals, so a mixed comparison gives the same result in
		/// either operand order.
		/// </summary>
		public static bool operator ==(object obj1, QuickBooksDesktopDetails obj2)
		{
			if (obj1 == (object)obj2)
			{
				return true;
			}
			if (obj1 == null || (object)obj2 == (object)null)
			{
				return false;
			}
			return obj2.Equals(obj1);
		}
		public static bool operator !=(object obj1, QuickBooksDesktopDetails obj2)
		{
			return !(obj1 == obj2);
		}
	}
}
