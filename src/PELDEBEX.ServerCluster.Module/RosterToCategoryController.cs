/*
 * Exposes roster-to-category links over HTTP under api/RosterToCategory, with get by id, create,
 * update and delete each handed straight to the injected service.
 */
using System;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Module
{
    [Route("api/[Controller]")]
    public class RosterToCategoryController : ControllerBase
    {
        private readonly IRosterToCategoryService _rosterToCategoryService;

        public RosterToCategoryController(IRosterToCategoryService rosterToCategoryService)
        {
            _rosterToCategoryService = rosterToCategoryService;
        }

        [HttpGet("{id:guid}")]
        public IActionResult Get(Guid id)
        {
            var rosterToCategory = _rosterToCategoryService.Get(id);
            if (rosterToCategory == null)
                return NotFound();

            return new JsonResult(rosterToCategory);
        }

        [HttpPost]
        public RosterToCategory Post([FromBody]RosterToCategory value)
        {
            return _rosterToCategoryService.Save(value);
        }

        [HttpPut("{id:guid}")]
        public RosterToCategory Put(Guid id, [FromBody]RosterToCategory value)
        {
            return _rosterToCategoryService.Update(value);
        }

        [HttpDelete("{id:guid}")]
        public void Delete(Guid id)
        {
            _rosterToCategoryService.Delete(id);
        }
    }
}
