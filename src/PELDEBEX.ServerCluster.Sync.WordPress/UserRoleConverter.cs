/*
 * Keeps a two-way mapping between WordPress role names and JalneLix role names, loaded once from a
 * JSON file when the object is built. If the file is missing, unreadable or yields no mapping, a
 * default mapping is created. The mapping is then written back to the same path, so a default file
 * appears for later editing. Both conversion methods read the dictionaries built in the
 * constructor and return an empty string when a role has no match.
 */
using Microsoft.Extensions.Logging;
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using PELDEBEX.Utils.Common;
using PELDEBEX.Utils.Json;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class UserRoleConverter : IUserRoleConverter
    {
        #region Fields

        private static readonly ILogger s_logger = AppLogger.CreateLogger(MethodBase.GetCurrentMethod()?.DeclaringType);

        /// <summary>
        /// Keys are WordPress role names and values are JalneLix role names; it is never null once
        /// the constructor returns.
        /// </summary>
        private IDictionary<string, string> m_roleMapping;

        /// <summary>
        /// Inverse of m_roleMapping, rebuilt from it after every load.
        /// </summary>
        private IDictionary<string, string> m_reverseRoleMapping;

        private readonly string m_userRoleFile;

        #endregion Fields

        #region Constructor

        public UserRoleConverter(string fileName)
        {
            m_userRoleFile = fileName;

            CreateAndLoadFutureFile();
        }

        #endregion Constructor

        #region Future Setting Methods

        /// <summary>
        /// The null check runs before and again inside the lock, so the load and write happen at
        /// most once per instance.
        /// </summary>
        private void CreateAndLoadFutureFile()
        {
            if (!(m_roleMapping is null))
            {
                return;
            }

            lock (this)
            {
                if (!(m_roleMapping is null))
                {
                    return;
                }

                // Read errors are only logged; the default mapping below then takes over.
                try
                {
                    if (File.Exists(m_userRoleFile))
                    {
                        m_roleMapping = JsonUtils.FromJsonFile<IDictionary<string, string>>(m_userRoleFile);
                    }
                }
                catch (Exception e)
                {
                    s_logger.LogError(e, "Failed reading role mapping.");
                }

                if (m_roleMapping is null)
                {
                    CreateNewUserRoleMapping();
                }

                // Built only after the forward mapping is final, whether it came from the file or
                // from the default.
                CreateReverseMapping();

                try
                {
                    // The directory must exist before the write. Failures here are only logged,
                    // and the in-memory mapping stays usable.
                    Disk.SafeCreateDirectory(Path.GetDirectoryName(m_userRoleFile));

                    JsonUtils.ToJsonFile(m_roleMapping, m_userRoleFile);
                }
                catch (Exception e)
                {
                    s_logger.LogError(e, "Failed writing role mapping.");
                }
            }
        }

        private void CreateReverseMapping()
        {
            m_reverseRoleMapping = new Dictionary<string, string>();

            foreach (var mapping in m_roleMapping)
            {
                // If two WordPress roles map to the same JalneLix role, the one enumerated last
                // wins the reverse entry.
                m_reverseRoleMapping[mapping.Value] = mapping.Key;
            }
        }

        /// <summary>
        /// The default pairs "administrator" with "Marketing Admin" and "subscriber" with
        /// "Standard", so a reverse lookup of "Standard" yields "subscriber".
        /// </summary>
        private void CreateNewUserRoleMapping()
        {
            m_roleMapping = new Dictionary<string, string>();

            m_roleMapping["administrator"] = "Marketing Admin";
            m_roleMapping["subscriber"] = "Standard";
        }

        #endregion Future Setting Methods

        #region IUserRoleConvert

        /// <summary>
        /// A null or unmapped role gives "" instead of throwing; WordPressUserConvertService treats
        /// a blank result as a missing mapping.
        /// </summary>
        public string ConvertFromWordPressToJalneLix(string wordPressRole)
        {
            if (wordPressRole is null)
            {
                return "";
            }

            return m_roleMapping.TryGetValue(wordPressRole, out var jalneLixRole) ? jalneLixRole : "";
        }

        public string ConvertFromJalneLixToWordPress(string jalneLixRole)
        {
            if (jalneLixRole is null)
            {
                return "";
            }

            return m_reverseRoleMapping.TryGetValue(jalneLixRole, out var wordPressRole) ? wordPressRole : "";
        }

        #endregion IUserRoleConvert
    }
}
