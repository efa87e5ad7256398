// Keys of the contact-card controls' captions for the language service. No string tables ship with the client:
// each key is its own name, which is what the language service then shows.
namespace PELDEBEX.Client.Language
{
    public static class Language_en
    {
        public const string NewAddress = nameof(NewAddress);
        public const string Addresses = nameof(Addresses);
        public const string All_files = nameof(All_files);
        public const string SelectPicture = nameof(SelectPicture);
        public const string Delete = nameof(Delete);
    }

    public static class LanguageItems
    {
        public const string Add = nameof(Add);
        public const string BusinessCards = nameof(BusinessCards);
    }
}

namespace ACL2009.Util
{
    public static class AppConstants
    {
        public const string ENTITYDETAIL_DELETE_COMMENT = nameof(ENTITYDETAIL_DELETE_COMMENT);
        public const string MENUITEM_ENTITYTYPE_SETDEFAULT = nameof(MENUITEM_ENTITYTYPE_SETDEFAULT);
        public const string APP_DEFAULT = nameof(APP_DEFAULT);
    }
}
