using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Module
{
    public interface IUserSMSNumberService : IObjectService<UserSMSNumber>
    {
        /// <summary>
        /// 获取短信账户通过userId
        /// </summary>
        /// <param name="userId"></param>
        /// <returns></returns>
        Task<IList<UserSMSNumber>> LoadAllByUserId(Guid userId);
        /// <summary>
        /// 根据手机号加载所有短信
        /// </summary>
        /// <param name="phoneNumber"></param>
        /// <returns></returns>
        Task<IList<UserSMSNumber>> LoadAllByPhoneNumber(string phoneNumber);
        /// <summary>
        /// 根据手机号加载该号码的短信账户（必定为默认账户）
        /// </summary>
        /// <param name="phoneNumber"></param>
        /// <returns></returns>
        Task<Guid> GetDefaultUserIdByPhoneNumber(string phoneNumber);
        /// <summary>
        /// 保存用于此次发送的SMS账户。如果该账户已存在，将其设置为默认，否则添加该账户
        /// </summary>
        /// <param name="userSMSNumber"></param>
        /// <returns></returns>
        System.Threading.Tasks.Task SaveOrUpdate(UserSMSNumber userSMSNumber);
        /// <summary>
        /// 根据userId删除一条短信账户
        /// </summary>
        /// <param name="userId"></param>
        /// <param name="smsNumber"></param>
        /// <returns></returns>
        System.Threading.Tasks.Task DeleteByUserId(Guid userId, string smsNumber);
    }
}
