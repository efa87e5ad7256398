/*
 * Keeps the signing keys and their last renewal time in AuthSecretData.json, resolved against the
 * process's current directory. Load returns null both when the file is missing and when it cannot
 * be parsed, and logs the parse error, so callers treat both cases as having no saved keys. Update
 * overwrites the whole file.
 */
using System;
using System.IO;
using System.Reflection;
using Microsoft.Extensions.Logging;
using PELDEBEX.Utils.Common;
using PELDEBEX.Utils.Json;

namespace PELDEBEX.ServerCluster.Permission
{
    [Serializable]
    public class SecretData
    {
        public byte[] AuthenticationSecret { get; set; }

        public byte[] AuthenticationSecretPrev { get; set; }

        public DateTime LastRenewTime { get; set; }
    }

    public class SecretDataDao : ISecretDataDao
    {
        static readonly ILogger s_logger = AppLogger.CreateLogger(MethodBase.GetCurrentMethod()?.DeclaringType);

        public SecretData Load()
        {
            if (!File.Exists("AuthSecretData.json"))
            {
                return null;
            }

            SecretData secretData;
            try
            {
                secretData = JsonUtils.FromJsonFile<SecretData>("AuthSecretData.json");
            }
            catch (Exception exc)
            {
                s_logger.LogError(exc, "SecretData文件解析出错！");
                secretData = null;
            }

            return secretData;
        }

        public void Update(SecretData secretData)
        {
            JsonUtils.ToJsonFile(secretData, "AuthSecretData.json");
        }
    }
}
