namespace PELDEBEX.ServerCluster.Sync.WordPress;

using System;
using PELDEBEX.ServerCluster.Module;

/// <summary>
/// Project lookups for the form sync.
/// </summary>
public class ProjectFacade: IProjectFacade
{
    private readonly IProjectService mProjectService;

    /// <summary>
    /// Creates a ProjectFacade.
    /// </summary>
    /// <param name="projectService">The project service.</param>
    public ProjectFacade(IProjectService projectService)
    {
        mProjectService = projectService;
    }
    #region Implementation of IProjectFacade

    /// <summary>
    /// Gets the project ID by name.
    /// </summary>
    public Guid GetProjectIdByName(string name)
    {
        // This only passes the call through. A name that matches nothing comes back as whatever
        // the project service returns, which the caller checks against Guid.Empty.
        return mProjectService.GetProjectIdByName(name);
    }
    #endregion
}
