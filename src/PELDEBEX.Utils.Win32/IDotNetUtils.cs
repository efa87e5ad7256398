/*
 * Declares a check of whether a given numeric .NET version is installed.
 */
namespace PELDEBEX.Utils.Win32
{
    public interface IDotNetUtils
    {
        bool IsInstalled(int version);
    }
}
