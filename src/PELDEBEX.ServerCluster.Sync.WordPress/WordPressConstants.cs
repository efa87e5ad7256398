namespace PELDEBEX.ServerCluster.Sync.WordPress
{
	/// <summary>
	/// Query parameter names and formats of the site's form-entry API (RestApiService, BaseWordPressService).
	/// </summary>
	public static class WordPressConstants
	{
		public const string FIELD_PAGE_SIZE = "paging[page_size]";
		public const string FIELD_OFFSET = "paging[offset]";
		public const string FIELD_SEARCH = "search";
		// {0}: edit mode, {1}: the search pairs, each starting with a comma.
		public const string FIELD_SEARCH_QUERY = "{{\"mode\":\"{0}\"{1}}}";
		// RestSharp takes a request body parameter's name as its content type.
		public const string FIELD_BODY = "application/json";
		public const string StartDateFieldId = "start_date";
		public const string EndDateFieldId = "end_date";
		public const string TimeFormat = "yyyy-MM-dd HH:mm:ss";
	}
}

namespace PELDEBEX.ServerCluster.Sync
{
	/// <summary>
	/// Log message templates of the sync steps (WordPressCategoryConvertService): the step's class name, then the message.
	/// </summary>
	public static class LoggerConstants
	{
		public static class Wordpress
		{
			public const string WordpressLogTemplate = "{Service}: {Message}";
		}

		public static class Jalnelix
		{
			public const string JalnelixEntityLogTemplate = "{Service}: {Message}";
		}
	}
}
