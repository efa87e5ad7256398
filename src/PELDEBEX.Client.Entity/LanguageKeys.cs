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
        /// <summary>The edit modules of the attribute, location, object and relationship types (modules are named by their key).</summary>
        public const string ATTRIBUTETYPE_EDIT = nameof(ATTRIBUTETYPE_EDIT);
        public const string LOCATIONTYPE_EDIT = nameof(LOCATIONTYPE_EDIT);
        public const string OBJECTTYPE_EDIT = nameof(OBJECTTYPE_EDIT);
        public const string RELATIONSHIPTYPE_EDIT = nameof(RELATIONSHIPTYPE_EDIT);
    }
}

namespace PELDEBEX.Client.Framework
{
    /// <summary>The entity form manager's actions (an action key is its own name).</summary>
    public static class ActionID
    {
        public const string Entity_New = nameof(Entity_New);
        public const string Entity_Update = nameof(Entity_Update);
    }
}

namespace PELDEBEX.Client.Framework.Entity.EntityDetail.EventArgs
{
    /// <summary>Asks the form manager for the form that makes a new entity of a type.</summary>
    public class NewFormArgs : System.EventArgs
    {
        public NewFormArgs(PELDEBEX.ServerCluster.Object.EntityType entityType)
        {
            EntityType = entityType;
        }

        public PELDEBEX.ServerCluster.Object.EntityType EntityType { get; }
    }
}

namespace PELDEBEX.Resource
{
    /// <summary>The custom-field editors' texts: the empty editor's text, and message keys (a key is its own name).</summary>
    public static class ResourceUtil
    {
        public const string BLANK = "";
        public const string CUSTOM_FIELD_ERROR = nameof(CUSTOM_FIELD_ERROR);
        public const string CUSTOM_FIELD_ERROR_GUID = nameof(CUSTOM_FIELD_ERROR_GUID);
        public const string CUSTOM_FIELD_ERROR_MAX_LENGTH = nameof(CUSTOM_FIELD_ERROR_MAX_LENGTH);
        public const string INVALID_VALUE = nameof(INVALID_VALUE);
        public const string INVALID_GUID = nameof(INVALID_GUID);
        public const string INVALID_LENGTH = nameof(INVALID_LENGTH);
    }
}
