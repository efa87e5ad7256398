/*
 * Keeps a list of machine-info strings, without duplicates, in a JSON file under the given
 * directory. The file is read lazily on the first Add, and the full list is written back only when
 * an unseen string is added.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Microsoft.Extensions.Logging;
using PELDEBEX.Utils.Common;
using PELDEBEX.Utils.Json;

namespace PELDEBEX.ServerCluster.License
{
    public class MachineInfoDao
    {
        private readonly ILogger _logger;
        private readonly string _fileName;
        private List<string> _machineInfos;
        public MachineInfoDao(string path)
        {
            _logger = AppLogger.CreateLogger(System.Reflection.MethodBase.GetCurrentMethod()?.DeclaringType);
            _fileName = Path.Combine(path, PELDEBEXLicenseMessage.MACHINE_INFOS_JSON);
        }

        public void Add(string machineInfo)
        {
            Load();
            // Exact string match. A repeated value causes neither a change nor a file write.
            if (!_machineInfos. Contains(machineInfo)) {
                _machineInfos.Add(machineInfo);
                WriteFile();
            }
        }

        private void WriteFile()
        {            
            JsonUtils.ToJsonFile(_machineInfos, _fileName);
        }

        /// <summary>
        /// Runs only once per instance. If the file cannot be parsed, the list starts empty, and
        /// the next Add overwrites the file with that single entry.
        /// </summary>
        private void Load()
        {
            if(_machineInfos == null)
            {
                try
                {
                    if(File.Exists(_fileName))
                    {
                        _machineInfos = JsonUtils.FromJsonFile<List<string>>(_fileName);
                    }
                    else
                    {
                        _machineInfos = new List<string>();
                    }
                }
                catch(Exception e)
                {
                    _machineInfos = new List<string>();
                    _logger.LogError(e, "kjwufksf");
                }
            }
        }
    }
}
