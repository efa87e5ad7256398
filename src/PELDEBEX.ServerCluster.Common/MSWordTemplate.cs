using System;
using System.Collections.Generic;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Common
{
	/// <summary>
	/// A stored Word template: display name, the binary file holding it, and its field mappings.
	/// </summary>
	[Serializable]
	[Item("MSWordTemplate")]
	public class MSWordTemplate : ObjectBase<MSWordTemplate>
	{
		#region Fields

		/// <summary>
		/// Mappings carries no Field attribute, so it is not stored with the template's own
		/// columns.
		/// </summary>
		private IList<MSWordMapping> m_mappings;
		/// <summary>
		/// Stored as a plain int; TemplateType casts it, and an int with no matching enum member
		/// still casts without error.
		/// </summary>
		[Field("TemplateType")] private int m_templateType;

		#endregion

		#region Constructors

		public MSWordTemplate()
		{
			// Starts empty rather than null, so callers can add mappings straight away; the setter
			// can still assign null.
			m_mappings = new List<MSWordMapping>();
		}

		#endregion

		#region Properties

		public IList<MSWordMapping> Mappings
		{
			get { return m_mappings; }
			set { m_mappings = value; }
		}

		/// <summary>
		/// The name of the template, what gets displayed on the UI
		/// </summary>
		[Field("TemplateName")]
		public string TemplateName { get; set; }

		/// <summary>
		/// The Binary File Id, used to lookup the binary file with the template on the file system
		/// </summary>
		[Field("BinaryFileId")]
		public Guid BinaryFileId { get; set; }

		/// <summary>
		/// Indicates whether this is the default template
		/// </summary>
		[Field("IsDefault")]
		public bool IsDefault { get; set; }


		public MSWordTemplateType TemplateType
		{
			get { return (MSWordTemplateType) m_templateType; }
			set { m_templateType = (int) value; }
		}

		#endregion
	}

	/// <summary>
	/// Pairs a template with a temporary location string; neither member is set by the constructor.
	/// </summary>
	[Serializable]
	public class MSWordTemplateLong
	{
		#region Fields
		private string m_tempLoc;
		private MSWordTemplate m_template;
		#endregion

		#region Properties
		public MSWordTemplate Template
		{
			get {
				return m_template;
			}
			set {
				m_template = value;
	}
		}

		public string TempLoc
		{
			get
			{
				return m_tempLoc;
			}
			set
			{
				m_tempLoc = value;
			}
		}
		#endregion

		#region Constructors
		public MSWordTemplateLong()
		{
		}
		#endregion
	}
}
