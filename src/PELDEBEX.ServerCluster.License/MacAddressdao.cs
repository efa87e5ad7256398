/*
 * Keeps a list of MAC-address strings, without duplicates, in a JSON file under the given
 * directory. The list is loaded lazily on the first Add, and the whole file is rewritten only when
 * a new entry is appended.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Microsoft.Extensions.Logging;
using PELDEBEX.Utils.Common;
using PELDEBEX.Utils.Json;

namespace PELDEBEX.ServerCluster.License
{
    public class MacAddressDao
    {
        private readonly ILogger _logger;
        private readonly string _fileName;
        private List<string> _macAddresses;
        public MacAddressDao(string path)
        {
            _logger = AppLogger.CreateLogger(System.Reflection.MethodBase.GetCurrentMethod()?.DeclaringType);
            _fileName = Path.Combine(path, PELDEBEXLicenseMessage.MAC_ADDRESSES_JSON);
        }

        public void Add(string macAddress)
        {
            Load();
            // Contains matches exact strings, so the same address written in different letter case
            // is stored twice.
            if (!_macAddresses. Contains(macAddress)) {
                _macAddresses.Add(macAddress);
                WriteFile();
            }
        }

        private void WriteFile()
        {
            JsonUtils.ToJsonFile(_macAddresses, _fileName);
        }

        /// <summary>
        /// Reads the file only while the list is null. After that the cached list is reused, and a
        /// missing or unreadable file yields an empty list.
        /// </summary>
        private void Load()
        {
            if(_macAddresses == null)
            {
                try
                {
                    if(File.Exists(_fileName))
                    {
                        _macAddresses = JsonUtils.FromJsonFile<List<string>>(_fileName);
                    }
                    else
                    {
                        _macAddresses = new List<string>();
                    }
                }
                catch(Exception e)
                {
                    _macAddresses = new List<string>();
                    _logger.LogError(e, "kjwufksf");
                }
            }
        }
    }
}
