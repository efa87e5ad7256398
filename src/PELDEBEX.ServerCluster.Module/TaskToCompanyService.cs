/*
 * Serves task-to-company link records, adding a read-only lookup of every link for one company on
 * top of the inherited base operations.
 */
namespace PELDEBEX.ServerCluster.Module
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Spring.Transaction.Interceptor;
    using PELDEBEX.ServerCluster.Object;
    
    /// <summary>
    /// TaskToCompanyService
    /// </summary>
    public class TaskToCompanyService : ObjectService<TaskToCompany>, ITaskToCompanyService
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="taskToCompanyDao"></param>
        public TaskToCompanyService(ITaskToCompanyDao taskToCompanyDao) : base(taskToCompanyDao)
        {
        }

        /// <summary>
        /// 根据公司的ID查询关联客户的互动记录
        /// </summary>
        /// <param name="companyId">公司ID</param>
        /// <returns></returns>
        [Transaction(ReadOnly = true)]
        public IList<TaskToCompany> LoadAllWithCompanyId(Guid companyId)
        {
            // Matches CompanyId exactly and materializes the result with ToList; if no link has
            // that company id, an empty list is returned.
            return m_objectDao.GetQuery()
                .Where(p => p.CompanyId == companyId)
                .ToList();
        }
    }
}
