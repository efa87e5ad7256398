using System.Linq;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Server.Config
{
    /// <summary>
    /// Data access for the server settings, one row per key: a setting saved under a key that is already stored
    /// replaces that row's value.
    /// </summary>
    public class ServerSettingDao : ObjectDao<ServerSetting>, IServerSettingDao
    {
        public ServerSetting Get(string key)
        {
            return GetQuery().FirstOrDefault(m => m.Key == key);
        }

        public override ServerSetting SaveOrUpdate(ServerSetting obj)
        {
            var stored = obj?.Id == System.Guid.Empty ? Get(obj.Key) : null;
            if (stored == null)
            {
                return base.SaveOrUpdate(obj);
            }
            stored.Value = obj.Value;
            return Update(stored);
        }

        public void Delete(string key)
        {
            Delete(Get(key));
        }
    }

    /// <summary>
    /// Data access for the users' settings, one row per user and key: a setting saved under a user's key that is already
    /// stored replaces that row's value.
    /// </summary>
    public class UserSettingDao : ObjectDao<UserSetting>, IUserSettingDao
    {
        public UserSetting Get(System.Guid userId, string key)
        {
            return GetQuery().FirstOrDefault(m => m.UserId == userId && m.Key == key);
        }

        public override UserSetting SaveOrUpdate(UserSetting obj)
        {
            var stored = obj?.Id == System.Guid.Empty ? Get(obj.UserId, obj.Key) : null;
            if (stored == null)
            {
                return base.SaveOrUpdate(obj);
            }
            stored.Value = obj.Value;
            return Update(stored);
        }
    }
}
