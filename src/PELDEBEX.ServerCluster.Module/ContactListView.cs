/*
 * Carries a serializable list-row view of a contact: name parts, a disabled flag, an optional
 * birthday and last activity time, and email addresses. Every setter passes the backing field by
 * reference, the new value and the property's name as a string to the inherited SetValue instead
 * of assigning directly.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Entity;

namespace PELDEBEX.ServerCluster.Module
{
	[DataContract, Serializable]
	public class ContactListView : EntityListView
	{
		private String m_prefix;
		
		private String m_firstName;
		
		private String m_lastName;
		
		private String m_middleName;
		
		private Boolean m_isDisabled;
		
		/// <summary>
		/// Null stands for no birthday recorded; the same holds for the last activity time below.
		/// </summary>
		private DateTime? m_birthday;
		
		private DateTime? m_lastActivityTime;
		
		private IList<PELDEBEX.ServerCluster.Property.EmailAddress> m_emailAddresses;
		
		[DataMember]
		public String Prefix
		{
			get
			{
				return m_prefix;
			}
			set
			{
				// The string must spell the property name exactly; renaming the property without
				// changing it puts the two out of step.
				SetValue<String>(ref m_prefix, value, "Prefix");
			}
		}
		
		[DataMember]
		public String FirstName
		{
			get
			{
				return m_firstName;
			}
			set
			{
				SetValue<String>(ref m_firstName, value, "FirstName");
			}
		}
		
		[DataMember]
		public String LastName
		{
			get
			{
				return m_lastName;
			}
			set
			{
				SetValue<String>(ref m_lastName, value, "LastName");
			}
		}
		
		[DataMember]
		public String MiddleName
		{
			get
			{
				return m_middleName;
			}
			set
			{
				SetValue<String>(ref m_middleName, value, "MiddleName");
			}
		}
		
		[DataMember]
		public Boolean IsDisabled
		{
			get
			{
				return m_isDisabled;
			}
			set
			{
				SetValue<Boolean>(ref m_isDisabled, value, "IsDisabled");
			}
		}
		
		[DataMember]
		public DateTime? Birthday
		{
			get
			{
				return m_birthday;
			}
			set
			{
				SetValue<DateTime?>(ref m_birthday, value, "Birthday");
			}
		}
		
		[DataMember]
		public DateTime? LastActivityTime
		{
			get
			{
				return m_lastActivityTime;
			}
			set
			{
				SetValue<DateTime?>(ref m_lastActivityTime, value, "LastActivityTime");
			}
		}
		
		[DataMember]
		public IList<PELDEBEX.ServerCluster.Property.EmailAddress> EmailAddresses
		{
			get
			{
				// Returns the stored list itself, so adding or removing addresses through it
				// changes this view without going through SetValue.
				return m_emailAddresses;
			}
			set
			{
				SetValue<IList<PELDEBEX.ServerCluster.Property.EmailAddress>>(ref m_emailAddresses, value, "EmailAddresses");
			}
		}
	}
}
