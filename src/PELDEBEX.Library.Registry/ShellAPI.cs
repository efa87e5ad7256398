/*
 * Declares the Windows shell association flags and string kinds, and imports AssocQueryString from
 * shlwapi.dll, which looks up a string such as the open command or executable associated with a
 * file type.
 */
using System.Runtime.InteropServices;
using System.Text;

namespace PELDEBEX.Library.Registry
{
    public class ShellAPI
    {
        public enum ASSOCF
        {
            ASSOCF_INIT_NOREMAPCLSID = 0x00000001,
            ASSOCF_INIT_BYEXENAME = 0x00000002,
            /// <summary>
            /// Has the same value as ASSOCF_INIT_BYEXENAME, so either name selects the same
            /// behaviour.
            /// </summary>
            ASSOCF_OPEN_BYEXENAME = 0x00000002,
            ASSOCF_INIT_DEFAULTTOSTAR = 0x00000004,
            ASSOCF_INIT_DEFAULTTOFOLDER = 0x00000008,
            ASSOCF_NOUSERSETTINGS = 0x00000010,
            ASSOCF_NOTRUNCATE = 0x00000020,
            ASSOCF_VERIFY = 0x00000040,
            ASSOCF_REMAPRUNDLL = 0x00000080,
            ASSOCF_NOFIXUPS = 0x00000100,
            ASSOCF_IGNOREBASECLASS = 0x00000200,
        }
        public enum ASSOCSTR
        {
            ASSOCSTR_COMMAND = 1,
            ASSOCSTR_EXECUTABLE,
            ASSOCSTR_FRIENDLYDOCNAME,
            ASSOCSTR_FRIENDLYAPPNAME,
            ASSOCSTR_NOOPEN,
            ASSOCSTR_SHELLNEWVALUE,
            ASSOCSTR_DDECOMMAND,
            ASSOCSTR_DDEIFEXEC,
            ASSOCSTR_DDEAPPLICATION,
            ASSOCSTR_DDETOPIC,
        }

        /// <summary>
        /// Returns an HRESULT; pcchOut passes the capacity of pszOut in characters, so the
        /// StringBuilder must be sized to match that count.
        /// </summary>
        [DllImport("shlwapi.dll", CharSet = CharSet.Auto)]
        public static extern int AssocQueryString(ASSOCF flags, ASSOCSTR str,
                string pszAssoc, string pszExtra, [Out] StringBuilder pszOut, ref uint pcchOut);
    }
}
