using System;
using Microsoft.Win32;

namespace PELDEBEX.Utils.Win32
{
    /// <summary>
    /// Wraps a RegistryKey behind IRegistryKey so that callers can be given substitute keys; each
    /// wrapper owns its key and disposes it along with itself.
    /// </summary>
    public class RegistryKeySystem : IRegistryKey, IDisposable
    {
        private readonly RegistryKey _registryKey;

        public RegistryKeySystem(RegistryKey registryKey)
        {
            _registryKey = registryKey;
        }

        /// <inheritdoc />
        public IRegistryKey OpenSubKey(string key)
        {
            // RegistryKey.OpenSubKey returns null for a missing key, and that null is passed on
            // rather than wrapped, so callers test with ?. or == null.
            var registry = _registryKey.OpenSubKey(key);
            if (registry == null)
            {
                return null;
            }
            return new RegistryKeySystem(registry);
        }

        /// <inheritdoc />
        public object GetValue(string name)
        {
            return _registryKey?.GetValue(name);
        }

        internal RegistryKey RegistryKey => _registryKey;

        #region Destructor

        private void Dispose(bool disposing)
        {
            // Only an explicit Dispose releases the wrapped key; the finalizer path touches no
            // other managed object.
            if (disposing)
            {
                _registryKey?.Dispose();
            }
        }

        /// <inheritdoc />
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <inheritdoc />
        ~RegistryKeySystem()
        {
            Dispose(false);
        }

        #endregion
    }
}
