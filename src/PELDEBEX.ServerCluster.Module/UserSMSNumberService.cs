/*
 * Keeps the bindings between users and SMS numbers, each carrying two flags: the user's default
 * number and the number's default user. The reads filter the data-access query by user or by
 * number and build the list at once, so the async methods finish synchronously. SaveOrUpdate loads
 * the user's and then the number's bindings. It forces a default when a list is empty and refuses
 * to clear a default the record already holds. It demotes whichever other record held each flag,
 * then inserts or updates. DeleteByUserId refuses to remove a default record while others share
 * its user or number.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using Spring.Data.Core;
using Spring.Transaction.Interceptor;

using PELDEBEX.ServerCluster.Entity;
using PELDEBEX.ServerCluster.Object;


namespace PELDEBEX.ServerCluster.Module
{
    public class UserSMSNumberService : ObjectService<UserSMSNumber>, IUserSMSNumberService
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="userSMSNumberDao">用户短信服务号数据层</param>
        public UserSMSNumberService(IUserSMSNumberDao userSMSNumberDao)
            : base(userSMSNumberDao)
        {
        }

        /// <summary>
        /// 获取用户所有短信服务
        /// </summary>
        /// <param name="userId">用户标识</param>
        /// <returns>用户短信服务号实体列表</returns>
        [Transaction(ReadOnly = true)]
        public async Task<IList<UserSMSNumber>> LoadAllByUserId(Guid userId)
        {
            // The awaited task is already complete, so execution continues at once and the query
            // below runs on the calling thread.
            await System.Threading.Tasks.Task.CompletedTask;

            // Returns every binding of the user, unordered, or an empty list when there is none.
            IList<UserSMSNumber> userSMSNumbers = this.m_objectDao.GetQuery().Where(m => m.UserId == userId).ToList();

            return userSMSNumbers;
        }

        /// <summary>
        /// 根据短信服务号获取该号码的所有绑定记录（应该只有on条记录），不按照用户查找
        /// </summary>
        /// <param name="phoneNumber">短信服务号</param>
        /// <returns>该短信服务号的绑定记录列表</returns>
        [Transaction(ReadOnly = true)]
        public async Task<IList<UserSMSNumber>> LoadAllByPhoneNumber(string phoneNumber)
        {
            await System.Threading.Tasks.Task.CompletedTask;

            // Not limited to one user, so the count covers the number's bindings across all users;
            // SaveOrUpdate and DeleteByUserId rely on that count for the per-number default.
            IList<UserSMSNumber> userSMSNumbers = this.m_objectDao.GetQuery().Where(m => m.SMSNumber == phoneNumber).ToList();

            return userSMSNumbers;
        }

        /// <summary>
        /// 根据短信服务号获取用户默认id
        /// </summary>
        /// <param name="phoneNumber">短信服务号</param>
        /// <returns>用户默认id</returns>
        public async Task<Guid> GetDefaultUserIdByPhoneNumber(string phoneNumber)
        {
            await System.Threading.Tasks.Task.CompletedTask;

            // SingleOrDefault yields Guid.Empty when no binding is the number's default and throws
            // when more than one is; SaveOrUpdate demotes the previous holder to keep it at one.
            Guid userId = this.m_objectDao.GetQuery().Where(m => m.SMSNumber == phoneNumber && m.IsDefaultForSMSNumber).Select(m => m.UserId).SingleOrDefault();

            return userId;
        }

        /// <summary>
        /// 保存或更新用户短信服务号
        /// </summary>
        /// <param name="userSMSNumber">用户短信服务号实体</param>
        /// <exception cref="ArgumentNullException">用户短信服务号实体为空。</exception>
        /// <exception cref="ArgumentNullException">用户短信服务号实体的标识或手机号码为空。</exception>
        /// <exception cref="ArgumentException">用户短信服务号实体的默认字段修改不符合预期。</exception>
        [Transaction(IsolationLevel.RepeatableRead)]
        public async System.Threading.Tasks.Task SaveOrUpdate(UserSMSNumber userSMSNumber)
        {
            if (userSMSNumber == null)
            {
                throw new ArgumentNullException("userSMSNumber");
            }

            if (userSMSNumber.UserId == Guid.Empty)
            {
                throw new ArgumentNullException("userSMSNumber.UserId");
            }

            if (string.IsNullOrWhiteSpace(userSMSNumber.SMSNumber))
            {
                throw new ArgumentNullException("userSMSNumber.SMSNumber");
            }

            // Both lists are read before any write, so every check below sees the rows as they
            // were when this call began.
            IList<UserSMSNumber> userPhoneNumbers = await this.LoadAllByUserId(userSMSNumber.UserId).ConfigureAwait(false);

            // A user's first number becomes the default whatever the caller passed.
            if (userPhoneNumbers.Count == 0)
            {
                userSMSNumber.IsDefaultForUser = true;
            }

            // The existing binding is matched by number, not by the argument's Id; null means the
            // record will be inserted.
            UserSMSNumber sourceUserSMSNumber = userPhoneNumbers.FirstOrDefault(m => m.SMSNumber == userSMSNumber.SMSNumber);

            if (sourceUserSMSNumber != null)
            {
                // A default can be moved only by making another number the default. For example,
                // if the stored record is the default and the caller passes false, this throws.
                if (sourceUserSMSNumber.IsDefaultForUser && !userSMSNumber.IsDefaultForUser)
                {
                    throw new ArgumentException("用户短信服务号实体默认使用字段修改预期错误。");
                }
            }

            // 新原则：相同UserId短信服务号只允许一个为IsDefaultForUser = true
            // 变更原则：同时保证IsDefaultForUser和IsDefaultForSMSNumber都为在该用户和手机号
            // 码下保持唯一性。
            if (userSMSNumber.IsDefaultForUser)
            {
                UserSMSNumber changedUserSMSNumber = userPhoneNumbers.FirstOrDefault(m => m.IsDefaultForUser);

                if (changedUserSMSNumber != null)
                {
                    // The current holder is demoted only when it is a different record. For
                    // example, a user has A (default) and B; saving B as the default clears A
                    // here, and B is updated at the end.
                    if (sourceUserSMSNumber == null || changedUserSMSNumber.Id != sourceUserSMSNumber.Id)
                    {
                        changedUserSMSNumber.IsDefaultForUser = false;
                        this.Update(changedUserSMSNumber);
                    }
                }
            }

            IList<UserSMSNumber> sMSNumberUserSMSNumbers = await this.LoadAllByPhoneNumber(userSMSNumber.SMSNumber).ConfigureAwait(false);

            if (sMSNumberUserSMSNumbers.Count == 0)
            {
                // The first user bound to a number becomes that number's default.
                userSMSNumber.IsDefaultForSMSNumber = true;
            }

            if (sourceUserSMSNumber != null)
            {
                if (sourceUserSMSNumber.IsDefaultForSMSNumber && !userSMSNumber.IsDefaultForSMSNumber)
                {
                    throw new ArgumentException("用户短信服务号实体被使用默认字段修改预期错误。");
                }
            }

            // Mirrors the per-user rule above, applied across all users of this number.
            if (userSMSNumber.IsDefaultForSMSNumber)
            {
                UserSMSNumber changedUserSMSNumber = sMSNumberUserSMSNumbers.FirstOrDefault(m => m.IsDefaultForSMSNumber);

                if (changedUserSMSNumber != null)
                {
                    if (sourceUserSMSNumber == null || changedUserSMSNumber.Id != sourceUserSMSNumber.Id)
                    {
                        changedUserSMSNumber.IsDefaultForSMSNumber = false;
                        this.Update(changedUserSMSNumber);
                    }
                }
            }

            if (sourceUserSMSNumber == null)
            {
                // A fresh entity is built from these four fields, so the argument's own Id and any
                // other fields are not stored.
                this.Save(new UserSMSNumber()
                {
                    UserId = userSMSNumber.UserId,
                    SMSNumber = userSMSNumber.SMSNumber,
                    IsDefaultForUser = userSMSNumber.IsDefaultForUser,
                    IsDefaultForSMSNumber = userSMSNumber.IsDefaultForSMSNumber,
                });
            }
            else
            {
                // 改成用传递的参数中的数据来进行更新而不是使用数据库中原有的数据来更新，这样能在并发请求中要用最新的数据来更新。
                sourceUserSMSNumber.SMSNumber = userSMSNumber.SMSNumber;
                // The flags come from the argument, already adjusted above; SMSNumber is unchanged
                // because the record was matched on it.
                sourceUserSMSNumber.IsDefaultForUser = userSMSNumber.IsDefaultForUser;
                sourceUserSMSNumber.IsDefaultForSMSNumber = userSMSNumber.IsDefaultForSMSNumber;
                this.Update(sourceUserSMSNumber);
            }
        }

        /// <summary>
        /// 根据用户Id和短信服务号删除绑定记录。
        /// </summary>
        /// <param name="userId">用户Id</param>
        /// <param name="smsNumber">短信服务号</param>
        [Transaction(IsolationLevel.RepeatableRead)]
        public async System.Threading.Tasks.Task DeleteByUserId(Guid userId, string smsNumber)
        {
            IList<UserSMSNumber> userSMSNumbers = await this.LoadAllByUserId(userId).ConfigureAwait(false);

            UserSMSNumber userSMSNumber = userSMSNumbers.FirstOrDefault(m => m.SMSNumber == smsNumber);

            // When the user has no binding for this number, nothing is deleted and no error is
            // raised.
            if (userSMSNumber != null)
            {
                // A user's default can be deleted only when it is the user's only number. With A
                // (default) and B, deleting A throws until B is made the default; deleting B
                // succeeds.
                if (userSMSNumber.IsDefaultForUser == true && userSMSNumbers.Count > 1)
                {
                    throw new ArgumentException("用户短信服务号实体被使用默认字段修改预期错误。");
                }

                IList<UserSMSNumber> sMSNumberUserSMSNumbers = await this.LoadAllByPhoneNumber(smsNumber).ConfigureAwait(false);

                // The same rule applies per number: the count includes this record, so its default
                // can go only when no other user is bound to the number.
                if (userSMSNumber.IsDefaultForSMSNumber == true && sMSNumberUserSMSNumbers.Count > 1)
                {
                    throw new ArgumentException("用户短信服务号实体被使用默认字段修改预期错误。");
                }

                this.Delete(userSMSNumber.Id);
            }
        }
    }
}
