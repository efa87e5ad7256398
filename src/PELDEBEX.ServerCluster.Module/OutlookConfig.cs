/*
 * Holds the settings for synchronising contacts, calendar, e-mail and categories with Outlook.
 * These are a sync direction, one AccountSyncConfig per data kind, the folder lists to include and
 * a default category colour. Each setting is a DataMember property over a private field, so the
 * object takes part in DataContract serialization as well as binary serialization. Value equality
 * uses all ten properties: GetHashCode folds them into one running hash, and the typed Equals
 * compares them in turn. The object Equals and the three pairs of == and != operators all end in
 * that typed Equals.
 */
using System;
using System.Collections.Generic;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Module
{
	[Serializable]
	[System.Runtime.Serialization.DataContractAttribute()]
	public class OutlookConfig : IEquatable<OutlookConfig>
	{

		/// <summary>
		/// Starts with the sync mode set to ExternalToJalneLix and every config and folder list
		/// created, so callers can add folders or read configs without null checks.
		/// DataContractSerializer does not run constructors, so members missing from a payload come
		/// back null after deserialization.
		/// </summary>
		public OutlookConfig()
		{
			this.SyncMode = SyncMode.ExternalToJalneLix;
			ContactSyncConfig = new AccountSyncConfig();
			CategorySyncConfig = new AccountSyncConfig();
			ContactSyncFolders = new List<OutlookFolder>();
			CalendarSyncConfig = new AccountSyncConfig();
			CalendarSyncFolders = new List<OutlookFolder>();
			EmailSyncConfig = new AccountSyncConfig();
			IncomingEmailSyncFolders = new List<OutlookFolder>();
			OutgoingEmailSyncFolders = new List<OutlookFolder>();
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

		AccountSyncConfig calendarSyncConfig;
		[System.Runtime.Serialization.DataMember()]
		public AccountSyncConfig CalendarSyncConfig
		{
			get
			{
				return calendarSyncConfig;
			}
			set
			{
				calendarSyncConfig = value;
			}
		}

		AccountSyncConfig emailSyncConfig;
		[System.Runtime.Serialization.DataMember()]
		public AccountSyncConfig EmailSyncConfig
		{
			get
			{
				return emailSyncConfig;
			}
			set
			{
				emailSyncConfig = value;
			}
		}

		AccountSyncConfig categorySyncConfig;
		[System.Runtime.Serialization.DataMember()]
		public AccountSyncConfig CategorySyncConfig
		{
			get
			{
				return categorySyncConfig;
			}
			set
			{
				categorySyncConfig = value;
			}
		}

		IList<OutlookFolder> contactSyncFolders;
		[System.Runtime.Serialization.DataMember()]
		public IList<OutlookFolder> ContactSyncFolders
		{
			get
			{
				return contactSyncFolders;
			}
			set
			{
				contactSyncFolders = value;
			}
		}

		IList<OutlookFolder> calendarSyncFolders;
		[System.Runtime.Serialization.DataMember()]
		public IList<OutlookFolder> CalendarSyncFolders
		{
			get
			{
				return calendarSyncFolders;
			}
			set
			{
				calendarSyncFolders = value;
			}
		}

		IList<OutlookFolder> incomingEmailSyncFolders;
		[System.Runtime.Serialization.DataMember()]
		public IList<OutlookFolder> IncomingEmailSyncFolders
		{
			get
			{
				return incomingEmailSyncFolders;
			}
			set
			{
				incomingEmailSyncFolders = value;
			}
		}

		IList<OutlookFolder> outgoingEmailSyncFolders;
		[System.Runtime.Serialization.DataMember()]
		public IList<OutlookFolder> OutgoingEmailSyncFolders
		{
			get
			{
				return outgoingEmailSyncFolders;
			}
			set
			{
				outgoingEmailSyncFolders = value;
			}
		}

		/// <summary>
		/// Backs the CategoryColor property; DataMember sits on the property, so the property name,
		/// not this field name, is the serialized member name.
		/// </summary>
		private CategoryColor defaultCategoryColor;
		[System.Runtime.Serialization.DataMember()]
		public CategoryColor CategoryColor
		{
			get
			{
				return defaultCategoryColor;
			}
			set
			{
				defaultCategoryColor = value;
			}
		}

		/// <summary>
		/// Each call passes the previous result as the seed of the next, so all ten properties feed
		/// the hash. Keep this list in step with Equals so that equal configs hash alike.
		/// </summary>
		public override int GetHashCode()
		{
			var ret = EquatableUtils.GetObjectHashCode(this.SyncMode);
			ret = EquatableUtils.GetObjectHashCode(ContactSyncConfig, ret);

			ret = EquatableUtils.GetObjectHashCode(CalendarSyncConfig, ret);

			ret = EquatableUtils.GetObjectHashCode(EmailSyncConfig, ret);

			ret = EquatableUtils.GetObjectHashCode(CategorySyncConfig, ret);

			ret = EquatableUtils.GetObjectHashCode(ContactSyncFolders, ret);

			ret = EquatableUtils.GetObjectHashCode(CalendarSyncFolders, ret);

			ret = EquatableUtils.GetObjectHashCode(IncomingEmailSyncFolders, ret);

			ret = EquatableUtils.GetObjectHashCode(OutgoingEmailSyncFolders, ret);

			ret = EquatableUtils.GetObjectHashCode(this.CategoryColor, ret);

			return ret;
		}
		public bool Equals(OutlookConfig other)
		{
			// The reference check comes first, so comparing an instance with itself skips every
			// property comparison.
			if ((object)other == (object)this)
				return true;

			// This goes through the overloaded == below, which tests references before calling
			// Equals. A null argument therefore returns false here without recursing back into
			// this method.
			if (other == (OutlookConfig)null)
				return false;

			// Short-circuits on the first property pair that differs, using the EqualTo helper
			// from PELDEBEX.Utils.Common for each pair.
			return this.SyncMode.EqualTo(other.SyncMode) && ContactSyncConfig.EqualTo(other.ContactSyncConfig) && CalendarSyncConfig.EqualTo(other.CalendarSyncConfig) && EmailSyncConfig.EqualTo(other.EmailSyncConfig) && CategorySyncConfig.EqualTo(other.CategorySyncConfig) && ContactSyncFolders.EqualTo(other.ContactSyncFolders) && CalendarSyncFolders.EqualTo(other.CalendarSyncFolders) && IncomingEmailSyncFolders.EqualTo(other.IncomingEmailSyncFolders) && OutgoingEmailSyncFolders.EqualTo(other.OutgoingEmailSyncFolders) && this.CategoryColor.EqualTo(other.CategoryColor);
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
			// The runtime types must match exactly, so an instance of a subclass never equals a
			// plain OutlookConfig through this overload, even when every property matches.
			if (obj.GetType() != GetType())
			{
				return false;
			}
			return Equals((OutlookConfig)obj);
		}
		/// <summary>
		/// Two null references count as equal and a single null as unequal; only when both sides
		/// are non-null does the comparison reach Equals.
		/// </summary>
		public static bool operator ==(OutlookConfig obj1, OutlookConfig obj2)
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
		public static bool operator !=(OutlookConfig obj1, OutlookConfig obj2)
		{
			return !(obj1 == obj2);
		}
		public static bool operator ==(OutlookConfig obj1, object obj2)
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
		public static bool operator !=(OutlookConfig obj1, object obj2)
		{
			return !(obj1 == obj2);
		}

		/// <summary>
		/// Calls Equals on the typed right operand, so mixed object and OutlookConfig comparisons
		/// give the same answer in either operand order.
		/// </summary>
		public static bool operator ==(object obj1, OutlookConfig obj2)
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
		public static bool operator !=(object obj1, OutlookConfig obj2)
		{
			return !(obj1 == obj2);
		}
	}
}
