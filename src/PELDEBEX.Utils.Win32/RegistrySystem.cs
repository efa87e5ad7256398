/*
 * Opens registry hives through Microsoft.Win32 and returns them wrapped in RegistryKeySystem. The
 * hive comes from RegistryKeyType, and the default, 32-bit or 64-bit view comes from
 * RegistryScope.
 */
using System;
using Microsoft.Win32;

namespace PELDEBEX.Utils.Win32
{
    public class RegistrySystem : IRegistry
    {
        /// <inheritdoc />
        public IRegistryKey GetBaseKey(RegistryKeyType registryKeyType, RegistryScope registryScope = RegistryScope.Default)
        {
            RegistryKey baseKey;
            // This direct cast maps correctly only while each RegistryScope member has the same
            // numeric value as the RegistryView member it stands for.
            var scope = (RegistryView) registryScope;

            switch (registryKeyType)
            {
                case RegistryKeyType.ClassesRoot:
                    baseKey = RegistryKey.OpenBaseKey(RegistryHive.ClassesRoot, scope);
                    break;
                case RegistryKeyType.CurrentUser:
                    baseKey = RegistryKey.OpenBaseKey(RegistryHive.CurrentUser, scope);
                    break;
                case RegistryKeyType.LocalMachine:
                    baseKey = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, scope);
                    break;
                case RegistryKeyType.Users:
                    baseKey = RegistryKey.OpenBaseKey(RegistryHive.Users, scope);
                    break;
                case RegistryKeyType.CurrentConfig:
                    baseKey = RegistryKey.OpenBaseKey(RegistryHive.CurrentConfig, scope);
                    break;
                default:
                    // A RegistryKeyType value outside the cases above is rejected before any hive
                    // is opened.
                    throw new ArgumentOutOfRangeException(nameof(registryKeyType), registryKeyType, null);
            }
            
            return new RegistryKeySystem(baseKey);
        }
        
        /// <inheritdoc />
        public bool IsKeyExists(RegistryKeyType registryKeyType, string key)
        {
            // Both the base key and the subkey are disposed on return; the lookup uses the default
            // view and reports only whether the subkey exists.
            using var baseKey = GetBaseKey(registryKeyType);
            using var openSubKey = baseKey.OpenSubKey(key);

            return openSubKey != null;
        }
    }
}
