/*
 * Serves one roster by id under api/Roster through the injected roster service, calling Get with a
 * second argument of true and returning 404 when nothing is found.
 */
using System;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Module
{
    [Route("api/[Controller]")]
    public class RosterController : ControllerBase
    {
        private readonly IRosterService _rosterService;

        public RosterController(IRosterService rosterService)
        {
            _rosterService = rosterService;
        }

        [HttpGet("{id:guid}")]
        public IActionResult Get(Guid id)
        {
            var roster = _rosterService.Get(id, true);
            if (roster == null)
                return NotFound();

            return new JsonResult(roster);
        }
    }
}
