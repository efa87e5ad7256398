// Keys of the screens' captions for the language service. No string tables ship with the client: each key is its
// own name, which is what the language service then shows.
namespace PELDEBEX.Client.Language
{
    /// <summary>
    /// Each key is made with nameof, so renaming a constant changes the key the language service
    /// looks up.
    /// </summary>
    public static class LanguageConstant
    {
        public const string INFORMATION_TITLE = nameof(INFORMATION_TITLE);
        /// <summary>
        /// TITLE_WARNING holds "TITLE_WARNING" and does not match LanguageKeys.Title_Warning,
        /// because the two strings differ in case.
        /// </summary>
        public const string TITLE_WARNING = nameof(TITLE_WARNING);
        public const string TITLE_SHARING = nameof(TITLE_SHARING);
        public const string TITLE_PAYMENT_HISTORY = nameof(TITLE_PAYMENT_HISTORY);
        public const string TITLE_MEMO = nameof(TITLE_MEMO);
        public const string TITLE_CONTACT_AND_ADDRESS = nameof(TITLE_CONTACT_AND_ADDRESS);
        public const string TITLE_COMMENT = nameof(TITLE_COMMENT);
        public const string MSG_INVOICE_PAYMENT_METHOD_BLANK = nameof(MSG_INVOICE_PAYMENT_METHOD_BLANK);
        public const string MSG_BOUND_INFORMATION = nameof(MSG_BOUND_INFORMATION);
        public const string CAP_INFORMATION = nameof(CAP_INFORMATION);
        public const string MS_5005004 = nameof(MS_5005004);
        /// <summary>
        /// Creator holds the same string as LanguageConst.Creator, so both classes lead to one
        /// caption.
        /// </summary>
        public const string Creator = nameof(Creator);
        public const string INS_CONTROLINFO_CREATEDTIME = nameof(INS_CONTROLINFO_CREATEDTIME);
        public const string EXCEPTION_TITLE = nameof(EXCEPTION_TITLE);
        public const string REFUSE_OPERATION = nameof(REFUSE_OPERATION);
        public const string Attachment = nameof(Attachment);
        public const string CaptionInformation = nameof(CaptionInformation);
        public const string ColNameAttachment = nameof(ColNameAttachment);
        public const string ColTimeStampAttachment = nameof(ColTimeStampAttachment);
        /// <summary>
        /// Delete, MsgDelete, MsgDeleteSingle and MsgDeleteMuti are four separate keys, each with
        /// its own caption.
        /// </summary>
        public const string Delete = nameof(Delete);
        public const string DeleteConfirmation = nameof(DeleteConfirmation);
        public const string FileOpen = nameof(FileOpen);
        public const string LinkedMultiItem = nameof(LinkedMultiItem);
        public const string MnuAdd = nameof(MnuAdd);
        public const string MnuDelete = nameof(MnuDelete);
        public const string MnuOpen = nameof(MnuOpen);
        public const string MnuSaveAs = nameof(MnuSaveAs);
        public const string MsgConfirmDelete = nameof(MsgConfirmDelete);
        /// <summary>
        /// MsgDateCreated and MsgDateModified are separate keys, so the two dates can carry
        /// different captions.
        /// </summary>
        public const string MsgDateCreated = nameof(MsgDateCreated);
        public const string MsgDateModified = nameof(MsgDateModified);
        public const string MsgDelete = nameof(MsgDelete);
        public const string MsgDeleteMuti = nameof(MsgDeleteMuti);
        public const string MsgDeleteSingle = nameof(MsgDeleteSingle);
        public const string MsgOpenInCurrentTab = nameof(MsgOpenInCurrentTab);
        public const string MsgOpenMultiWarning = nameof(MsgOpenMultiWarning);
        public const string MsgRelationObjectHasBeenDeleted = nameof(MsgRelationObjectHasBeenDeleted);
        public const string ToolBarOpenInCurrentTab = nameof(ToolBarOpenInCurrentTab);
        public const string ToolBarOpenInNewTab = nameof(ToolBarOpenInNewTab);
        public const string WarningPromptCaption = nameof(WarningPromptCaption);
    }
}
