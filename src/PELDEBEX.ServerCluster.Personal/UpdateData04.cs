/*
 * Grants five named roles permission on a form and module, then links each form returned by
 * GetFormBySecureAspectName to a secure aspect. For each role, two GetFormId lookups supply the
 * form and module ids, and AddFormPermissionToRole sends them with the role name to a stored
 * procedure. In the second phase, each form's first secure aspect id is looked up, with -1 used
 * when there is none. AddFormPermissionToSecureAspect then either creates the aspect or adds the
 * form permission.
 */
using System.Collections.Generic;
using System.Linq;

namespace PELDEBEX.ServerCluster.Personal
{
    public class UpdateData04 : IUpdateData
    {
        #region IUpdateData Members

        public void Run(PELDEBEX.ServerCluster.Database.Access access)
        {
            const string roleUpdateEmployeeAccount = "UpdateEmployeeAccount";
            // The module id comes from the same GetFormId lookup as the form id and differs only
            // in the number passed as @RoleId.
            int? formUpdateDeleteEmployeeAccount = GetFormId(access, "UpdateEmployeeAccount", 993);
            int? moduleUpdateDeleteEmployeeAccount = GetFormId(access, "UpdateEmployeeAccount", 465);
            AddFormPermissionToRole(access, roleUpdateEmployeeAccount, formUpdateDeleteEmployeeAccount, moduleUpdateDeleteEmployeeAccount);

            const string roleGetAllOrganizations = "GetAllOrganizations";
            int? formGetOrganizationPacked = GetFormId(access, "GetOrganizationPacked", 995);
            // Unlike the other roles, this module lookup uses a different form name from the form
            // lookup above it.
            int? moduleGetOrganizationPacked = GetFormId(access, "GetOrganization", 465);
            AddFormPermissionToRole(access, roleGetAllOrganizations, formGetOrganizationPacked, moduleGetOrganizationPacked);

            const string roleGetOrganizationsWithDetails = "GetOrganizationsWithDetails";
            int? formGetOrganizationsWithDetails = GetFormId(access, "GetOrganizationsWithDetails", 995);
            int? moduleGetOrganization = GetFormId(access, "GetOrganization", 25);
            AddFormPermissionToRole(access, roleGetOrganizationsWithDetails, formGetOrganizationsWithDetails, moduleGetOrganization);

            const string roleDisableCellPhoneAccount = "DisableCellPhoneAccount";
            int? formDisableCellPhoneAccount = GetFormId(access, "DisableCellPhoneAccount", 143);
            int? moduleDisableCellPhoneAccount = GetFormId(access, "DisableCellPhoneAccount", 587);
            AddFormPermissionToRole(access, roleDisableCellPhoneAccount, formDisableCellPhoneAccount, moduleDisableCellPhoneAccount);

            const string roleGetEmployeeAccounts = "GetEmployeeAccounts";
            int? formGetEmployeeAccounts = GetFormId(access, "GetEmployeeAccounts", 993);
            int? moduleGetEmployeeAccounts = GetFormId(access, "GetEmployeeAccounts", 465);
            AddFormPermissionToRole(access, roleGetEmployeeAccounts, formGetEmployeeAccounts, moduleGetEmployeeAccounts);

            var formIds = GetFormsBySecureAspectName(access);
            foreach (var formId in formIds)
            {
                var secureAspectId = GetSecureAspectIdByFormId(access, formId);
                // A form with no secure aspect row gets -1, and that value later routes it to
                // AddFormPermissionToSecureAspect, never AddSecureAspect.
                var status = secureAspectId.GetValueOrDefault(-1);

                AddFormPermissionToSecureAspect(access, formId, status);
            }
        }

        /// <summary>
        /// Runs GetFormIdByFormName with the form name and number as parameters and returns the
        /// single int that DataBroker.LoadListOne reads from the result.
        /// </summary>
        private static int GetFormId(PELDEBEX.ServerCluster.Database.Access access, string formName, int roleId)
        {
            var parms = new PELDEBEX.ServerCluster.Database.Parameters();
            parms.Add("@FormName", formName, null);
            parms.Add("@RoleId", roleId, null);

            access.Query("GetFormIdByFormName", parms, 30);
            return PELDEBEX.ServerCluster.Database.DataBroker.LoadListOne<int>(access);
        }

        /// <summary>
        /// Does nothing when either id is null, so a permission row is never sent with only one of
        /// the two ids.
        /// </summary>
        private static void AddFormPermissionToRole(PELDEBEX.ServerCluster.Database.Access access, string roleName, int? formId, int? moduleId)
        {
            if (!formId.HasValue || !moduleId.HasValue)
            {
                return;
            }

            var parms = new PELDEBEX.ServerCluster.Database.Parameters();
            parms.Add("@RoleName", roleName, null);
            parms.Add("@FormId", formId.Value, null);
            parms.Add("@ModuleId", moduleId.Value, null);

            access.ExecuteCommand("AddFormPermissionToRole", parms, 30);
        }

        private static int? GetSecureAspectIdByFormId(PELDEBEX.ServerCluster.Database.Access access, string formName)
        {
            var parms = new PELDEBEX.ServerCluster.Database.Parameters();
            parms.Add("@FormName", formName, null);

            access.Query("GetSecureAspectIdByFormId", parms, 30);
            var ids = PELDEBEX.ServerCluster.Database.DataBroker.LoadList<int>(access);

            if (ids.Count > 0)
            {
                return ids[0];
            }

            return null;
        }

        /// <summary>
        /// Runs the procedure with no parameters and copies the returned form names into an array;
        /// an empty result leaves Run's second loop with nothing to do.
        /// </summary>
        private static string[] GetFormsBySecureAspectName(PELDEBEX.ServerCluster.Database.Access access)
        {
            access.Query("GetFormBySecureAspectName", null, 30);
            var forms = PELDEBEX.ServerCluster.Database.DataBroker.LoadList<string>(access);

            return forms.ToArray();
        }

        private static void AddFormPermissionToSecureAspect(PELDEBEX.ServerCluster.Database.Access access, string formName, int status)
        {
            var parms = new PELDEBEX.ServerCluster.Database.Parameters();
            parms.Add("@FormName", formName, null);
            parms.Add("@SecureAspectId", status, null);
            // With status 7 and no aspect 7 found, AddSecureAspect runs. With status 7 already
            // present, or with status -1, AddFormPermissionToSecureAspect runs; for -1 the &&
            // short-circuits, so no existence query is made. Both commands receive the same
            // @FormName and @SecureAspectId.
            string parmSource = status > -1 && !CheckSecureAspectExists(access, status) ? "AddSecureAspect" : "AddFormPermissionToSecureAspect";

            access.ExecuteCommand(parmSource, parms, 30);
        }

        /// <summary>
        /// Counts the aspect as existing only when the single int read from GetSecureAspectById is
        /// positive; zero or a negative value means absent.
        /// </summary>
        private static bool CheckSecureAspectExists(PELDEBEX.ServerCluster.Database.Access access, int id)
        {
            var parms = new PELDEBEX.ServerCluster.Database.Parameters();
            parms.Add("@SecureAspectId", id, null);

            access.Query("GetSecureAspectById", parms, 30);
            var list = PELDEBEX.ServerCluster.Database.DataBroker.LoadListOne<int>(access);

            return list > 0;
        }
        #endregion
    }
}
