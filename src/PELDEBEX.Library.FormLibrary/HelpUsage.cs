/*
 * Enumeration with a single member, so it holds only one value.
 */
namespace PELDEBEX.Library.FormLibrary
{
    public enum HelpUsage
    {
        SkypeHelp
    }
}
