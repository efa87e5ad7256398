using System;

namespace PELDEBEX.Client.Language
{
    public delegate void LanguageChangedDlg(object sender, string languageCode);

    /// <summary>
    /// Localized strings of the desktop client. No string tables ship with the program, so every key reads as
    /// itself (with any arguments appended the way a format would place them); ChangeLanguage tells the open
    /// screens to read their captions again.
    /// </summary>
    public static class LanguageService
    {
        public static event LanguageChangedDlg LanguageChanged;

        public static string ProductName => "PELDEBEX";

        public static string GetString(string key) => key ?? string.Empty;

        /// <summary>A string by its number in the string table; no table ships, so the number reads as itself.</summary>
        public static string GetString(int key) => GetString(key.ToString());

        public static string GetString(int key, params object[] args) => GetString(key.ToString(), args);

        public static string GetString(string key, params object[] args)
        {
            if (key == null) return string.Empty;
            try
            {
                return args == null || args.Length == 0 ? key : string.Format(key, args);
            }
            catch (FormatException)
            {
                return key;
            }
        }

        public static void ChangeLanguage(string languageCode)
        {
            LanguageChanged?.Invoke(null, languageCode);
        }
    }
}
