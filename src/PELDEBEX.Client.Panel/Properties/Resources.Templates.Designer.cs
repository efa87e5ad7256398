namespace PELDEBEX.Client.Panel.Properties;


/// <summary>
///   A strongly-typed resource class, for looking up localized strings, etc.
/// </summary>
[global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0"), global::System.Diagnostics.DebuggerNonUserCodeAttribute()] internal class Resources
{
	private static global::System.Resources.ResourceManager resourceMan;

	private static global::System.Globalization.CultureInfo resourceCulture;

	[global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")] internal Resources()
	{
	}

	/// <summary>
	///   Returns the cached ResourceManager instance used by this class.
	/// </summary>
	[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)] internal static global::System.Resources.ResourceManager ResourceManager
	{
		get
		{
			if (ReferenceEquals(resourceMan, null))
			{
				global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("PELDEBEX.Client.Panel.Properties.Resources", typeof(Resources).Assembly);
				resourceMan = temp;
			}
			return resourceMan;
		}
	}

	/// <summary>
	///   Overrides the current thread's CurrentUICulture property for all
	///   resource lookups using this strongly typed resource class.
	/// </summary>
	[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)] internal static global::System.Globalization.CultureInfo Culture
	{
		get
		{
			return resourceCulture;
		}
		set
		{
			resourceCulture = value;
		}
	}

	internal static string Template
	{
		get
		{
			return ResourceManager.GetString("Template", resourceCulture);
		}
	}

	internal static string TemplateStatus
	{
		get
		{
			return ResourceManager.GetString("TemplateStatus", resourceCulture);
		}
	}

	internal static string TemplateLogo
	{
		get
		{
			return ResourceManager.GetString("TemplateLogo", resourceCulture);
		}
	}

	internal static string TemplateOneLine
	{
		get
		{
			return ResourceManager.GetString("TemplateOneLine", resourceCulture);
		}
	}

	internal static string TemplateOneLineWithLabel
	{
		get
		{
			return ResourceManager.GetString("TemplateOneLineWithLabel", resourceCulture);
		}
	}

	internal static string TemplateName
	{
		get
		{
			return ResourceManager.GetString("TemplateName", resourceCulture);
		}
	}

	internal static string TemplateCreateDate
	{
		get
		{
			return ResourceManager.GetString("TemplateCreateDate", resourceCulture);
		}
	}

	internal static string TemplateProductInfo
	{
		get
		{
			return ResourceManager.GetString("TemplateProductInfo", resourceCulture);
		}
	}

	internal static string TemplateProductSummary
	{
		get
		{
			return ResourceManager.GetString("TemplateProductSummary", resourceCulture);
		}
	}

	internal static string TemplatePhone
	{
		get
		{
			return ResourceManager.GetString("TemplatePhone", resourceCulture);
		}
	}

	internal static string TemplateTicketId
	{
		get
		{
			return ResourceManager.GetString("TemplateTicketId", resourceCulture);
		}
	}

	internal static string TemplateCategory
	{
		get
		{
			return ResourceManager.GetString("TemplateCategory", resourceCulture);
		}
	}

	internal static string TemplateLastReplied
	{
		get
		{
			return ResourceManager.GetString("TemplateLastReplied", resourceCulture);
		}
	}

	internal static string TemplateReply
	{
		get
		{
			return ResourceManager.GetString("TemplateReply", resourceCulture);
		}
	}

	internal static string TemplateReply2
	{
		get
		{
			return ResourceManager.GetString("TemplateReply2", resourceCulture);
		}
	}

	internal static string TemplateReplyHistory
	{
		get
		{
			return ResourceManager.GetString("TemplateReplyHistory", resourceCulture);
		}
	}

	internal static string TemplateEmail
	{
		get
		{
			return ResourceManager.GetString("TemplateEmail", resourceCulture);
		}
	}

	internal static string TemplateTracking
	{
		get
		{
			return ResourceManager.GetString("TemplateTracking", resourceCulture);
		}
	}

	internal static string TemplateTracking2
	{
		get
		{
			return ResourceManager.GetString("TemplateTracking2", resourceCulture);
		}
	}

	internal static string TemplateTrackingHistory
	{
		get
		{
			return ResourceManager.GetString("TemplateTrackingHistory", resourceCulture);
		}
	}

	internal static string TemplateTicketNumber
	{
		get
		{
			return ResourceManager.GetString("TemplateTicketNumber", resourceCulture);
		}
	}

	internal static string TemplateTicketProduct1
	{
		get
		{
			return ResourceManager.GetString("TemplateTicketProduct1", resourceCulture);
		}
	}

	internal static string TemplateTicketProduct2
	{
		get
		{
			return ResourceManager.GetString("TemplateTicketProduct2", resourceCulture);
		}
	}
}
