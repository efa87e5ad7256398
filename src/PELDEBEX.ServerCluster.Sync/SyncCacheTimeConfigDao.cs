/*
 * Loads and saves a SyncCacheTimeConfig as XML at the file path given at construction. Get returns
 * a new default object when the file is missing or cannot be read, logging the exception in the
 * second case. Save creates the parent folder first and then writes the XML.
 */
using PELDEBEX.Utils.Common;
using Microsoft.Extensions.Logging;
using System;
using System.IO;

namespace PELDEBEX.ServerCluster.Sync
{
    /// <summary>
    /// 同步缓存时间数据访问对象.
    /// </summary>
    public class SyncCacheTimeConfigDao : ISyncCacheTimeConfigDao
    {
        /// <summary>
        /// 同步缓存时间数据访问对象.
        /// </summary>
        /// <param name="configFile">缓存时长配置文件.</param>
        public SyncCacheTimeConfigDao(string configFile)
        {
            this.configFile = configFile;
        }

        private static readonly ILogger _logger =
            AppLogger.CreateLogger(System.Reflection.MethodBase.GetCurrentMethod()?.DeclaringType);

        private readonly string configFile;

        /// <summary>
        /// 获取配置.
        /// </summary>
        public SyncCacheTimeConfig Get()
        {
            SyncCacheTimeConfig ret;
            if (File.Exists(configFile))
            {
                try
                {
                    ret = XmlDataClass.FromXmlFile<SyncCacheTimeConfig>(configFile);
                }
                catch (Exception ex)
                {
                    // A bad or unreadable file is logged and replaced by defaults instead of being
                    // thrown, and the file on disk is left as it is.
                    _logger.LogError(ex, $"{nameof(SyncCacheTimeConfigDao)}.{nameof(Get)}转换出现异常");
                    ret = new SyncCacheTimeConfig();
                }
            }
            else
            {
                ret = new SyncCacheTimeConfig();
            }

            return ret;
        }

        /// <summary>
        /// 更新配置.
        /// </summary>
        public void Save(SyncCacheTimeConfig syncConfig)
        {
            var configFileInfo = new FileInfo(configFile);
            var dir = configFileInfo.Directory;
            // Creating the folder first lets ToXmlFile write into a folder that did not exist yet.
            if (dir != null && !dir.Exists)
            {
                dir.Create();
            }

            XmlDataClass.ToXmlFile(syncConfig, configFile);
        }
    }
}
