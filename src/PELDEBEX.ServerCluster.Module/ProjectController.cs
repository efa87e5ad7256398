using System;
using Microsoft.AspNetCore.Mvc;

namespace PELDEBEX.ServerCluster.Module
{
    /// <summary>
    /// api/Project: one project by id, which the desktop client's ProjectDB reads (its navigator items of linked projects).
    /// </summary>
    [Route("api/[Controller]")]
    public class ProjectController : ControllerBase
    {
        private readonly IProjectService _projectService;

        public ProjectController(IProjectService projectService)
        {
            _projectService = projectService;
        }

        // GET: api/[controller]/5
        [HttpGet("{id}")]
        public Project Get(Guid id)
        {
            return _projectService.Get(id);
        }
    }
}
