/*
 * Holds only const strings, so their values are built into the calling code, and callers in other
 * assemblies keep the old text until they are rebuilt.
 */
namespace PELDEBEX.ServerCluster.Sync.WordPress
{
	// Message texts that the convert services throw or log, under the class names they call.
	public static class StringConstant
	{
		public const string INVALID_ARGUMENT = "Invalid argument.";
	}

	public static class Constant
	{
		/// <summary>
		/// The trailing space lets more text be appended directly after this message.
		/// </summary>
		public const string JalneLixToWordPressGetErrorMessage = "No WordPress id is paired with the linked records. ";
	}

	public static class LanguageEN
	{
		/// <summary>
		/// This text and KeyDataNotFoundErrorMsg begin with a colon or a space, so they read
		/// correctly only after another text, such as a name or key.
		/// </summary>
		public const string ConversionErrorMsg = ": conversion error: ";
		public const string ConversionParamErrorMsg = "A value to convert is missing.";
		public const string EntityNullMsg = "The payment is missing.";
		public const string InvoiceNullMsg = "The invoice is missing.";
		public const string KeyDataNotFoundErrorMsg = " was not found.";
	}

	public static class SystemLanguage
	{
		public const string InvoiceTermNotFound = "Invoice term not found.";
		public const string InvoiceStatusNotFound = "Invoice status not found.";
	}

	public static class MessageDefinition
	{
		public const string SYNC_CONTACT_INVALID = "The record to sync is missing.";
	}

	public static class WordPressSyncCommonStatic
	{
		public const string ParameterIllegal = "Illegal parameter.";
	}
}
