/*
 * Inside one read-uncommitted transaction, copies each user's default role, module, form and
 * role-module-form permission ids into several privilege and user-role tables. GetUserIds supplies
 * the users, and four stored-procedure lookups per user fetch the ids. Raw INSERT statements then
 * write those ids, with one extra inline query turning the role id into that Role row's
 * DefaultModuleId. The transaction is committed once, after every user has been handled.
 */
using System.Collections.Generic;

namespace PELDEBEX.ServerCluster.Personal
{
    public class UpdateData09 : IUpdateData
    {
        #region IUpdateData Members

        public void Run(PELDEBEX.ServerCluster.Database.Access access)
        {
            // ReadUncommitted lets the lookups read rows that other sessions have not committed.
            // If any call in the loop throws, the CommitTransaction below is not reached.
            access.BeginTransaction(PELDEBEX.ServerCluster.Database.IsolationLevel.ReadUncommitted);

            var userIds = GetUserIds(access);

            // For example, suppose a user's lookups return role 3, module 5, form 8 and permission
            // 20, and Role 3 has DefaultModuleId 9. That user gets UserRolePrivilege (3,5,8,20)
            // and UserRoleModule (5,8,20). Then come UserModuleForm (5,8,20),
            // UserModuleFormPrivilege (9,5,8,20), UserFormPrivilege (5,8,20) and UserRole
            // (3,5,8,20).
            foreach (var userId in userIds)
            {
                // Get default role for the user.
                var defaultRoleId = GetDefaultRoleForUser(access, userId);

                // Get default module for the user.
                var moduleId = GetDefaultModuleForUser(access, userId);

                // Get default form for the user.
                var formId = GetDefaultFormForUser(access, userId);

                // Get user role module form permission.
                var permissionId = GetUserRoleModuleForm(access, userId);

                // These inserts must come before the lookup below, which reads the Role row keyed
                // by the role id.
                AddDefaultModuleToUserRolePrivileges(access, defaultRoleId, moduleId, formId, permissionId);

                // Only the role is looked up as a RoleId in Role to get a DefaultModuleId; the
                // module, form and permission ids go in as they are.
                var roleLookupId = GetDefaultModuleId(access, defaultRoleId);

                // roleLookupId, not defaultRoleId, becomes the first value of the
                // UserModuleFormPrivilege row.
                AddDefaultFormToUserRolePrivileges(access, roleLookupId, moduleId, formId, permissionId);

                // The UserRole row's last column holds permissionId.
                AddDefaultRoleToUserRole(access, defaultRoleId, moduleId, formId, permissionId);
            }

            access.CommitTransaction();
        }

        /// <summary>
        /// Sends a PRINT line, then three positional INSERTs; only UserModuleFormPrivilege takes
        /// roleId, while the other two tables get just the module, form and permission ids.
        /// </summary>
        private static void AddDefaultFormToUserRolePrivileges(PELDEBEX.ServerCluster.Database.Access access, int roleId, int moduleId, int formId, int permissionId)
        {
            var describeText = string.Format("PRINT 'Inserting default form into UserRolePrivileges for user {0}, default role {1}, default module {2} and UserRoleModuleFormPermissionId {3}'", roleId, moduleId, formId, permissionId);
            access.ExecuteCommand(describeText);

            // VALUES without a column list depends on the table's column count and order matching
            // these three values exactly; the same holds for every INSERT in this class.
            var queryText = string.Format("INSERT INTO [dbo].[UserModuleForm] VALUES ({0}, {1}, {2})", moduleId, formId, permissionId);
            access.ExecuteCommand(queryText);

            var privilegeText = string.Format("INSERT INTO [dbo].[UserModuleFormPrivilege] VALUES ({0}, {1}, {2}, {3})", roleId, moduleId, formId, permissionId);
            access.ExecuteCommand(privilegeText);

            var formText = string.Format("INSERT INTO [dbo].[UserFormPrivilege] VALUES ({0}, {1}, {2})", moduleId, formId, permissionId);
            access.ExecuteCommand(formText);
        }

        /// <summary>
        /// Each call adds a new UserRole row, and nothing here checks whether an identical row
        /// already exists.
        /// </summary>
        private static void AddDefaultRoleToUserRole(PELDEBEX.ServerCluster.Database.Access access, int defaultRoleId, int moduleId, int formId, int permissionId)
        {
            var queryText = string.Format("INSERT INTO [dbo].[UserRole] VALUES ({0}, {1}, {2}, {3})", defaultRoleId, moduleId, formId, permissionId);

            access.ExecuteCommand(queryText);
        }

        /// <summary>
        /// Reads the DefaultModuleId of the Role row whose RoleId equals id, using inline SQL
        /// formatted from the int.
        /// </summary>
        private static int GetDefaultModuleId(PELDEBEX.ServerCluster.Database.Access access, int id)
        {
            var queryText = string.Format("SELECT DefaultModuleId FROM [dbo].[Role] WHERE RoleId = {0}", id);

            access.Query(queryText, null, 30);

            return PELDEBEX.ServerCluster.Database.DataBroker.LoadListOne<int>(access);
        }

        /// <summary>
        /// Writes role, module, form and permission ids to UserRolePrivilege, then the last three
        /// of them to UserRoleModule.
        /// </summary>
        private static void AddDefaultModuleToUserRolePrivileges(PELDEBEX.ServerCluster.Database.Access access, int defaultRoleId, int moduleId, int formId, int permissionId)
        {
            var privilegeText = string.Format("INSERT INTO [dbo].[UserRolePrivilege] VALUES ({0}, {1}, {2}, {3})", defaultRoleId, moduleId, formId, permissionId);
            access.ExecuteCommand(privilegeText);

            var queryText = string.Format("INSERT INTO [dbo].[UserRoleModule] VALUES ({0}, {1}, {2})", moduleId, formId, permissionId);
            access.ExecuteCommand(queryText);
        }

        private static int GetDefaultRoleForUser(PELDEBEX.ServerCluster.Database.Access access, int userId)
        {
            var parms = new PELDEBEX.ServerCluster.Database.Parameters();
            parms.Add("@UserId", userId, null);

            access.Query("GetDefaultRoleByUserId", parms, 30);

            return PELDEBEX.ServerCluster.Database.DataBroker.LoadListOne<int>(access);
        }

        private static int GetDefaultModuleForUser(PELDEBEX.ServerCluster.Database.Access access, int userId)
        {
            var parms = new PELDEBEX.ServerCluster.Database.Parameters();
            parms.Add("@UserId", userId, null);

            access.Query("GetDefaultModuleByUserId", parms, 30);

            return PELDEBEX.ServerCluster.Database.DataBroker.LoadListOne<int>(access);
        }

        private static int GetDefaultFormForUser(PELDEBEX.ServerCluster.Database.Access access, int userId)
        {
            var parms = new PELDEBEX.ServerCluster.Database.Parameters();
            parms.Add("@UserId", userId, null);

            access.Query("GetDefaultFormByUserId", parms, 30);

            return PELDEBEX.ServerCluster.Database.DataBroker.LoadListOne<int>(access);
        }

        private static int GetUserRoleModuleForm(PELDEBEX.ServerCluster.Database.Access access, int userId)
        {
            var parms = new PELDEBEX.ServerCluster.Database.Parameters();
            parms.Add("@UserId", userId, null);

            access.Query("GetRoleModuleFormByUserId", parms, 30);

            return PELDEBEX.ServerCluster.Database.DataBroker.LoadListOne<int>(access);
        }

        /// <summary>
        /// Returns every id the GetUserIds procedure yields; an empty list means Run only opens and
        /// commits the transaction.
        /// </summary>
        private static IList<int> GetUserIds(PELDEBEX.ServerCluster.Database.Access access)
        {
            access.Query("GetUserIds", null, 30);

            return PELDEBEX.ServerCluster.Database.DataBroker.LoadList<int>(access);
        }
        #endregion
    }
}
