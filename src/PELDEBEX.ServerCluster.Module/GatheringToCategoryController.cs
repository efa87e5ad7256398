/*
 * Exposes gathering-to-category links over HTTP under api/GatheringToCategory, with get, create,
 * update and delete each handed straight to the injected service.
 */
using System;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Module
{
    [Route("api/[Controller]")]
    public class GatheringToCategoryController : ControllerBase
    {
        private readonly IGatheringToCategoryService _gatheringToCategoryService;

        public GatheringToCategoryController(IGatheringToCategoryService gatheringToCategoryService)
        {
            _gatheringToCategoryService = gatheringToCategoryService;
        }

        [HttpGet("{id:guid}")]
        public IActionResult Get(Guid id)
        {
            var gatheringToCategory = _gatheringToCategoryService.Get(id);
            if (gatheringToCategory == null)
                return NotFound();

            return new JsonResult(gatheringToCategory);
        }

        [HttpPost]
        public GatheringToCategory Post([FromBody]GatheringToCategory value)
        {
            return _gatheringToCategoryService.Save(value);
        }

        [HttpPut("{id:guid}")]
        public GatheringToCategory Put(Guid id, [FromBody]GatheringToCategory value)
        {
            return _gatheringToCategoryService.Update(value);
        }

        [HttpDelete("{id:guid}")]
        public void Delete(Guid id)
        {
            _gatheringToCategoryService.Delete(id);
        }
    }
}
