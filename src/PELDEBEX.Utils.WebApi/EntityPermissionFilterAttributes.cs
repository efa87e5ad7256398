namespace PELDEBEX.Utils.WebApi
{
    /// <summary>
    /// Get动作实体权限检查Filter: checked by the checker named AuthorizationCheckerNames.GetChecker.
    /// </summary>
    public partial class GetEntityPermissionFilterAttribute
    {
        public GetEntityPermissionFilterAttribute(string entityType, AccessRight accessRight)
            : base(entityType, accessRight, AuthorizationCheckerNames.GetChecker)
        {
        }
    }

    /// <summary>
    /// Update动作实体权限检查Filter: actionArgumentName names the action argument that is checked.
    /// </summary>
    public partial class UpdateEntityPermissionFilterAttribute
    {
        public UpdateEntityPermissionFilterAttribute(string entityType, AccessRight accessRight, string actionArgumentName)
            : base(entityType, accessRight, AuthorizationCheckerNames.UpdateChecker)
        {
            m_actionArgumentName = actionArgumentName;
        }
    }

    /// <summary>
    /// Delete动作实体权限检查Filter: deleteIdName names the action argument that holds the id.
    /// </summary>
    public partial class DeleteEntityPermissionFilterAttribute
    {
        public DeleteEntityPermissionFilterAttribute(string entityType, AccessRight accessRight, string deleteIdName)
            : base(entityType, accessRight, AuthorizationCheckerNames.DeleteChecker)
        {
            _deleteIdName = deleteIdName;
        }
    }
}
