/*
 * Holds the sync settings for a QuickBooks Desktop account. These are a sync direction, separate
 * AccountSyncConfig objects for contacts, invoices and projects, and a list of AccountCategory
 * entries for contacts. All five settings are DataMembers, and all five feed the hash and the
 * typed Equals. The object Equals and the operator overloads delegate to that typed Equals.
 */
using System;
using System.Collections.Generic;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Module
{
	[Serializable]
	[System.Runtime.Serialization.DataContractAttribute()]
	public class QuickBooksDesktopConfig : IEquatable<QuickBooksDesktopConfig>
	{

		/// <summary>
		/// Defaults to the ExternalToJalneLix direction and creates the contact, invoice and
		/// project AccountSyncConfig objects.
		/// </summary>
		public QuickBooksDesktopConfig()
		{
			this.SyncMode = SyncMode.ExternalToJalneLix;
			ContactSyncConfig = new AccountSyncConfig();
			InvoiceSyncConfig = new AccountSyncConfig();
			ProjectSyncConfig = new AccountSyncConfig();
		}


		SyncMode syncMode;
		[System.Runtime.Serialization.DataMember()]
		public SyncMode SyncMode
		{
			get
			{
				return syncMode;
			}
			set
			{
				syncMode = value;
			}
		}

		AccountSyncConfig contactSyncConfig;
		[System.Runtime.Serialization.DataMember()]
		public AccountSyncConfig ContactSyncConfig
		{
			get
			{
				return contactSyncConfig;
			}
			set
			{
				contactSyncConfig = value;
			}
		}
		private IList<AccountCategory> contactSyncCategories;
		[System.Runtime.Serialization.DataMember()]
		public IList<AccountCategory> ContactSyncCategories
		{
			get
			{
				return contactSyncCategories;
			}
			set
			{
				contactSyncCategories = value;
			}
		}
		AccountSyncConfig invoiceSyncConfig;
		[System.Runtime.Serialization.DataMember()]
		public AccountSyncConfig InvoiceSyncConfig
		{
			get
			{
				return invoiceSyncConfig;
			}
			set
			{
				invoiceSyncConfig = value;
			}
		}

		AccountSyncConfig projectSyncConfig;
		[System.Runtime.Serialization.DataMember()]
		public AccountSyncConfig ProjectSyncConfig
		{
			get
			{
				return projectSyncConfig;
			}
			set
			{
				projectSyncConfig = value;
			}
		}

		/// <summary>
		/// Folds SyncMode, the contact config, the invoice config, the contact categories and the
		/// project config into one running hash. A property added to Equals must be added here too
		/// so that equal configs keep equal hashes.
		/// </summary>
		public override int GetHashCode()
		{
			var ret = EquatableUtils.GetObjectHashCode(this.SyncMode);
			ret = EquatableUtils.GetObjectHashCode(ContactSyncConfig, ret);
			ret = EquatableUtils.GetObjectHashCode(InvoiceSyncConfig, ret);
			ret = EquatableUtils.GetObjectHashCode(ContactSyncCategories, ret);
			ret = EquatableUtils.GetObjectHashCode(ProjectSyncConfig, ret);

			return ret;
		}
		public bool Equals(QuickBooksDesktopConfig other)
		{
			if ((object)other == (object)this)
				return true;

			// Uses the overloaded ==, whose reference checks return before Equals is reached, so a
			// null argument yields false without recursion.
			if (other == (QuickBooksDesktopConfig)null)
				return false;

			// Compares the sync direction first and then each setting, stopping at the first
			// mismatch.
			return this.SyncMode.EqualTo(other.SyncMode) && ContactSyncConfig.EqualTo(other.ContactSyncConfig) && ContactSyncCategories.EqualTo(other.ContactSyncCategories) && InvoiceSyncConfig.EqualTo(other.InvoiceSyncConfig) && ProjectSyncConfig.EqualTo(other.ProjectSyncConfig);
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
			// The exact runtime type is required, so a subclass instance is not equal to a
			// QuickBooksDesktopConfig through this path.
			if (obj.GetType() != GetType())
			{
				return false;
			}
			return Equals((QuickBooksDesktopConfig)obj);
		}
		public static bool operator ==(QuickBooksDesktopConfig obj1, QuickBooksDesktopConfig obj2)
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
		public static bool operator !=(QuickBooksDesktopConfig obj1, QuickBooksDesktopConfig obj2)
		{
			return !(obj1 == obj2);
		}
		public static bool operator ==(QuickBooksDesktopConfig obj1, object obj2)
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
		public static bool operator !=(QuickBooksDesktopConfig obj1, object obj2)
		{
			return !(obj1 == obj2);
		}

		/// <summary>
		/// Calls Equals on the typed right operand, so operand order does not change the result.
		/// </summary>
		public static bool operator ==(object obj1, QuickBooksDesktopConfig obj2)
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
		public static bool operator !=(object obj1, QuickBooksDesktopConfig obj2)
		{
			return !(obj1 == obj2);
		}
	}
}
