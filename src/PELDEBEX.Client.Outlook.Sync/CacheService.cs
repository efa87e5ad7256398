/*
 * Wraps a named System.Runtime.Caching MemoryCache as a typed key/value store. Entries are keyed
 * by the string form of TKey and cast back to TData on read. Null keys are ignored on write and
 * remove, and give default on read. ClearCache swaps in a fresh cache under the same name, so
 * later calls see an empty store.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Caching;
using Microsoft.Extensions.Logging;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.Client.Outlook.Sync
{
    public class CacheService<TKey, TData> : ICacheService<TKey, TData>
    {
        private readonly ILogger _logger;
        private readonly string _cacheName;

        /// <summary>
        /// Not readonly because ClearCache replaces it.
        /// </summary>
        private MemoryCache _cache;

        public CacheService(ILoggerFactory loggerFactory, string cacheName)
        {
            _logger = loggerFactory.CreateLogger<CacheService<TKey, TData>>();
            _cacheName = cacheName;
            _cache = new MemoryCache(cacheName);
        }

        public IEnumerable<TData> LoadAll()
        {
            return _cache.Select(m => (TData)m.Value);
        }

        public TData Get(TKey key)
        {
            if (key == null)
                return default;

            // Keys are compared by their ToString result, so distinct keys with equal string forms
            // share one entry.
            return _cache.Contains(key.ToString()) ? (TData)_cache.Get(key.ToString()) : default;
        }

        public void Set(TKey key, TData data)
        {
            if (key == null)
                return;

            // A default CacheItemPolicy sets no expiration, and Set overwrites any entry stored
            // under the same key string.
            _cache.Set(new CacheItem(key.ToString(), data), new CacheItemPolicy());
        }

        public void Remove(TKey key)
        {
            if (key == null)
                return;

            _cache.Remove(key.ToString());
        }

        public int GetCount()
        {
            return _cache.Count();
        }

        public void ClearCache()
        {
            try
            {
                _cache.Dispose();
            }
            catch (Exception ex)
            {
                _logger.LogError(ex, LogConst.CacheServiceClearCacheFailed);
            }

            _cache = new MemoryCache(_cacheName);
        }
    }
}
