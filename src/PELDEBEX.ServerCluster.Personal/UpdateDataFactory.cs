/*
 * Supplies the updater with the target schema version, the embedded scripts for each version and
 * the code step for each version. Scripts come from manifest resources, grouped by the number in
 * their name. Code steps come from classes in the same assembly named UpdateData followed by a
 * number. Both lookups rebuild their maps by reflection on every call.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using PELDEBEX.ServerCluster.Server;
using PELDEBEX.Utils.Common;
using PELDEBEX.ServerCluster.Personal.Properties;

namespace PELDEBEX.ServerCluster.Personal
{
    public class UpdateDataFactory : IUpdateDataFactory
    {
        public int TargetDatabaseVersion
        {
            // Update.Run stops after this version.
            get { return 208; }
        }

        public string RebuildIndex
        {
            get { return Resources.RebuildIndex; }
        }

        /// <summary>
        /// Versions with no numbered class get the empty UpdateData step, so every version between
        /// the current one and the target has a step.
        /// </summary>
        public IUpdateData GetUpdateData(int sqlVersion)
        {
            IUpdateData result;
            if (!GetUpdateDataDictionary().TryGetValue(sqlVersion, out result))
                result = new UpdateData();
            return result;
        }

        public IList<string> GetSql(int sqlVersion)
        {
            IList<string> sqlFileLst;
            if (GetSqlDictionary().TryGetValue(sqlVersion, out sqlFileLst))
            {
                var assembly = Assembly.GetExecutingAssembly();
                // Reads a resource as text. A name with no stream gives null.
                Func<string, string> convertSqlFile = sqlFileName =>
                {
                    using (var stream = assembly.GetManifestResourceStream(sqlFileName))
                    {
                        if (stream == null)
                            return null;
                        using (var reader = new StreamReader(stream))
                        {
                            return reader.ReadToEnd();
                        }
                    }
                };
                // Null and whitespace-only scripts are dropped. A version with no resources gives
                // an empty list.
                return sqlFileLst.Select(convertSqlFile).Where(m => !string.IsNullOrWhiteSpace(m)).ToList();
            }
            return new List<string>();
        }

        private IDictionary<int, IUpdateData> GetUpdateDataDictionary()
        {
            var result = new Dictionary<int, IUpdateData>();
            var thisAssembly = Assembly.GetExecutingAssembly();
            var interfaceName = typeof(IUpdateData).FullName;
            foreach (var type in thisAssembly.GetTypes())
            {
                int version;
                // Example: UpdateData01 leaves "01", which parses as 1. UpdateData itself leaves
                // an empty string and is skipped. A later class with the same number replaces an
                // earlier one.
                if (type.IsClass && type.GetInterface(interfaceName) != null
                    && type.Name.StartsWith(nameof(UpdateData))
                    && type.FullName != null
                    && int.TryParse(type.Name.Substring(nameof(UpdateData).Length), out version))
                {
                    result[version] = (IUpdateData)thisAssembly.CreateInstance(type.FullName);
                }
            }
            return result;
        }

        private IDictionary<int, IList<string>> GetSqlDictionary()
        {
            var sqlResult = new Dictionary<int, IList<string>>();
            var thisAssembly = Assembly.GetExecutingAssembly();
            foreach (var sqlFile in thisAssembly.GetManifestResourceNames())
            {
                var version = GetSqlVersion(sqlFile);
                // A version of 0 means the name carried no usable number, so the resource is never
                // run as an update.
                if (version != 0)
                {
                    IList<string> sqlLst;
                    if (!sqlResult.TryGetValue(version, out sqlLst))
                    {
                        sqlLst = new List<string>();
                        sqlResult.Add(version, sqlLst);
                    }

                    sqlLst.Add(sqlFile);
                }
            }

            return sqlResult;
        }

        private static int GetSqlVersion(string sqlFile)
        {
            // The number is the third segment from the end of a name ending in .sql, so
            // "App.Scripts.12.Create.sql" gives 12. Other names, or a non-numeric segment, give 0.
            // A script whose segment is 0 is likewise ignored.
            var names = sqlFile.Split(new[] { '.' }, StringSplitOptions.RemoveEmptyEntries);
            if (names.Length >= 3 && StringUtils.EqualsInvariant(names[names.Length - 1], "sql"))
            {
                int sqlVersion;
                if (!int.TryParse(names[names.Length - 3], out sqlVersion))
                    return 0;
                return sqlVersion;
            }
            return 0;
        }
    }
}
