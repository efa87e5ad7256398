/*
 * Defines the account record for a QuickBooks Desktop connection and an audit-history variant of
 * it. A new account is stamped with its account type and server provider and given fresh config
 * and connection-detail objects; the AutoSync flag, config and details are serialized as
 * DataMembers. QuickBooksDesktopAccountHistory adds the id of the account it records and the
 * operation performed. It extends equality one level further: its hash and typed Equals start from
 * the account's result, which in turn starts from AccountBase.
 */
using Newtonsoft.Json;
using System;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Module
{
	[ItemAttribute("QuickBooksDesktopAccount", false)]
	[Serializable]
	[System.Runtime.Serialization.DataContractAttribute()]
	public class QuickBooksDesktopAccount : AccountBase, IEquatable<QuickBooksDesktopAccount>
	{
		/// <summary>
		/// Type and ServerProviderType are set here, so every instance built through this
		/// constructor identifies itself as a QuickBooks Desktop account. Config and AuthDetails
		/// start as fresh objects carrying their own constructor defaults.
		/// </summary>
		public QuickBooksDesktopAccount()
		{
			this.Type = AccountType.QuickBooksDesktop;
			this.ServerProviderType = ServerProviderType.QuickBooks;
			this.Config = new QuickBooksDesktopConfig();
			this.AuthDetails = new QuickBooksDesktopDetails();
		}

		[Field("Config")]
		private string m_config;

		[Field("AuthDetails")]
		private string m_authDetails;

		private bool autoSync;
		[System.Runtime.Serialization.DataMember()]
		[Field("AutoSync")]
		public bool AutoSync
		{
			get
			{
				return autoSync;
			}
			set
			{
				autoSync = value;
			}
		}

		QuickBooksDesktopConfig config;
		[System.Runtime.Serialization.DataMember()]
		public QuickBooksDesktopConfig Config
		{
			get
			{
				return config;
			}
			set
			{
				config = value;
			}
		}

		QuickBooksDesktopDetails authDetails;
		[System.Runtime.Serialization.DataMember()]
		public QuickBooksDesktopDetails AuthDetails
		{
			get
			{
				return authDetails;
			}
			set
			{
				authDetails = value;
			}
		}

		/// <summary>
		/// Folds AutoSync, Config and AuthDetails, in that order, into the hash that AccountBase
		/// produces.
		/// </summary>
		public override int GetHashCode()
		{
			var ret = base.GetHashCode();

			ret = EquatableUtils.GetObjectHashCode(AutoSync, ret);

			ret = EquatableUtils.GetObjectHashCode(Config, ret);

			ret = EquatableUtils.GetObjectHashCode(AuthDetails, ret);

			return ret;
		}
		/// <summary>
		/// The AccountBase comparison runs first, and a false there returns at once. Then AutoSync,
		/// Config and AuthDetails are compared in order, stopping at the first difference.
		/// </summary>
		public bool Equals(QuickBooksDesktopAccount other)
		{
			if (!base.Equals(other))
				return false;

			return AutoSync.EqualTo(other.AutoSync) && Config.EqualTo(other.Config) && AuthDetails.EqualTo(other.AuthDetails);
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
			// This exact type check gives false for a QuickBooksDesktopAccountHistory passed as
			// object. The history class's own override does the same in the reverse direction, so
			// the two types never compare equal through object.
			if (obj.GetType() != this.GetType())
			{
				return false;
			}
			return Equals((QuickBooksDesktopAccount)obj);
		}
		public static bool operator ==(QuickBooksDesktopAccount obj1, QuickBooksDesktopAccount obj2)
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
		public static bool operator !=(QuickBooksDesktopAccount obj1, QuickBooksDesktopAccount obj2)
		{
			return !(obj1 == obj2);
		}

		public static bool operator ==(QuickBooksDesktopAccount obj1, object obj2)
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
		public static bool operator !=(QuickBooksDesktopAccount obj1, object obj2)
		{
			return !(obj1 == obj2);
		}

		public static bool operator ==(object obj1, QuickBooksDesktopAccount obj2)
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
		public static bool operator !=(object obj1, QuickBooksDesktopAccount obj2)
		{
			return !(obj1 == obj2);
		}
	}

	[Serializable]
	[System.Runtime.Serialization.DataContractAttribute()]
	public class QuickBooksDesktopAccountHistory : QuickBooksDesktopAccount, IHistoryBase, IEquatable<QuickBooksDesktopAccountHistory>
	{
		private Guid originalId;
		/// <summary>
		/// Original Account Id
		/// </summary>
		[System.Runtime.Serialization.DataMember()]
		public Guid OriginalId
		{
			get
			{
				return originalId;
			}
			set
			{
				originalId = value;
			}
		}

		private AccessOperation operation;
		/// <summary>
		/// Audit History Operation Type
		/// </summary>
		[System.Runtime.Serialization.DataMember()]
		public AccessOperation Operation
		{
			get
			{
				return operation;
			}
			set
			{
				operation = value;
			}
		}




		/// <summary>
		/// Starts from the full QuickBooksDesktopAccount hash, so the inherited account state,
		/// OriginalId and Operation all feed the result.
		/// </summary>
		public override int GetHashCode()
		{
			var ret = base.GetHashCode();
			ret = EquatableUtils.GetObjectHashCode(OriginalId, ret);
			ret = EquatableUtils.GetObjectHashCode(Operation, ret);

			return ret;
		}
		/// <summary>
		/// base.Equals resolves to the typed QuickBooksDesktopAccount.Equals, which checks
		/// AccountBase and then AutoSync, Config and AuthDetails. OriginalId and Operation are
		/// compared only after all of that matches. Two entries are therefore equal only when they
		/// have the same account state, original id and operation.
		/// </summary>
		public bool Equals(QuickBooksDesktopAccountHistory other)
		{
			if (!base.Equals(other))
				return false;

			return OriginalId.EqualTo(other.OriginalId) && Operation.EqualTo(other.Operation);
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
			// Requiring the exact type keeps a history entry from equalling a plain account
			// object, even when their shared fields match.
			if (obj.GetType() != this.GetType())
			{
				return false;
			}
			return Equals((QuickBooksDesktopAccountHistory)obj);
		}
		public static bool operator ==(QuickBooksDesktopAccountHistory obj1, QuickBooksDesktopAccountHistory obj2)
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
		public static bool operator !=(QuickBooksDesktopAccountHistory obj1, QuickBooksDesktopAccountHistory obj2)
		{
			return !(obj1 == obj2);
		}

		public static bool operator ==(QuickBooksDesktopAccountHistory obj1, object obj2)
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
		public static bool operator !=(QuickBooksDesktopAccountHistory obj1, object obj2)
		{
			return !(obj1 == obj2);
		}

		/// <summary>
		/// Mirrors the account operators: null equals only null, and a mixed comparison goes
		/// through the typed operand's Equals.
		/// </summary>
		public static bool operator ==(object obj1, QuickBooksDesktopAccountHistory obj2)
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
		public static bool operator !=(object obj1, QuickBooksDesktopAccountHistory obj2)
		{
			return !(obj1 == obj2);
		}
	}
}
