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

    /// <summary>
    /// One setting of a user (the roster's print-label layout): a text value stored under a key, one per user and key.
    /// </summary>
    [System.Serializable]
    [DataContract]
    [Item("UserSetting")]
    public class UserSetting : ObjectBase
    {
        [DataMember]
        [Field("UserId")]
        public System.Guid UserId { get; set; }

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

    public interface IUserSettingDao : IObjectDao<UserSetting>
    {
        UserSetting Get(System.Guid userId, string key);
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
