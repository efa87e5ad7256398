using System.Linq;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Server
{
    /// <summary>
    /// One server-wide setting: a text value stored under a unique key.
    /// </summary>
    [System.Serializable]
    [DataContract]
    [Item("ServerSetting")]
    public class ServerSetting : ObjectBase
    {
        [DataMember]
        [Field("Key")]
        public string Key { get; set; }

        [DataMember]
        [Field("Value")]
        public string Value { get; set; }
    }
}

namespace PELDEBEX.ServerCluster.Server.Config
{
    public interface IServerSettingDao : IObjectDao<ServerSetting>
    {
        ServerSetting Get(string key);

        void Delete(string key);
    }

    /// <summary>
    /// Server settings by key: saving a key that is already stored updates that row.
    /// </summary>
    public class ServerSettingDao : ObjectDao<ServerSetting>, IServerSettingDao
    {
        public ServerSetting Get(string key)
        {
            return GetQuery().FirstOrDefault(setting => setting.Key == key);
        }

        public void Delete(string key)
        {
            var setting = Get(key);
            if (setting != null)
            {
                Delete(setting);
            }
        }

        public override ServerSetting SaveOrUpdate(ServerSetting setting)
        {
            var stored = Get(setting.Key);
            if (stored != null && stored.Id != setting.Id)
            {
                stored.Value = setting.Value;
                return base.SaveOrUpdate(stored);
            }
            return base.SaveOrUpdate(setting);
        }
    }
}

namespace PELDEBEX.ServerCluster.Server
{
    /// <summary>
    /// The keys that server settings are stored under.
    /// </summary>
    public static class ServerSettingKeys
    {
        public const string SMSSetting = "SMSSetting";
    }
}
