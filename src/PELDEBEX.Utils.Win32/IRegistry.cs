/*
 * Abstracts registry reads: open a base key for a hive and view, open subkeys, read values, or
 * test whether a key exists.
 */
using System;

namespace PELDEBEX.Utils.Win32
{
    public interface IRegistry
    {
        IRegistryKey GetBaseKey(RegistryKeyType registryKeyType, RegistryScope registryScope = RegistryScope.Default);

        bool IsKeyExists(RegistryKeyType registryKeyType, string key);
    }

    /// <summary>
    /// Keys are disposable, so callers dispose each key from GetBaseKey or OpenSubKey.
    /// </summary>
    public interface IRegistryKey : IDisposable
    {
        IRegistryKey OpenSubKey(string key);

        object GetValue(string name);
    }

    public enum RegistryKeyType
    {
        ClassesRoot,
        CurrentUser,
        LocalMachine,
        Users,
        CurrentConfig
    }

    public enum RegistryScope
    {
        /// <summary>
        /// Default is zero, so an unset scope equals Default.
        /// </summary>
        Default = 0x0000,
        Registry64 = 0x0100,
        Registry32 = 0x0200
    }
}
