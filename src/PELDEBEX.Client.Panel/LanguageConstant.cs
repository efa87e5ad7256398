// Keys of the screens' captions for the language service. No string tables ship with the client: each key is its
// own name, which is what the language service then shows.
namespace PELDEBEX.Client.Language
{
    public static class LanguageConstant
    {
        public const string INFORMATION_TITLE = nameof(INFORMATION_TITLE);
        public const string EXCEPTION_TITLE = nameof(EXCEPTION_TITLE);
        public const string REFUSE_OPERATION = nameof(REFUSE_OPERATION);
    }
}
