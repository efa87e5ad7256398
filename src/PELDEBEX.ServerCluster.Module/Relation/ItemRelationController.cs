/*
 * Serves HTTP endpoints that fetch, create, update and delete ItemRelation records. Each action
 * forwards its input to the injected IItemRelationService and returns that service's result
 * unchanged.
 */
using Microsoft.AspNetCore.Mvc;
using System;

namespace PELDEBEX.ServerCluster.Relation
{
    /// <summary>
    /// Routes resolve to api/ItemRelation, because the [Controller] token drops the Controller
    /// suffix from the class name.
    /// </summary>
    [Route("api/[Controller]")]
    public class ItemRelationController : ControllerBase
    {
        private readonly IItemRelationService _itemRelationService;

        public ItemRelationController(IItemRelationService itemRelationService)
        {
            _itemRelationService = itemRelationService;
        }

        /// <summary>
        /// Only GUID-shaped segments match, so api/ItemRelation/abc is never routed to this action.
        /// </summary>
        [HttpGet("{id:guid}")]
        public IActionResult Get(Guid id)
        {
            ItemRelation itemRelation = _itemRelationService.Get(id);
            // A missing record becomes a 404, and a found one is serialized as JSON.
            if (itemRelation == null)
            {
                return NotFound();
            }
            return new JsonResult(itemRelation);
        }

        [HttpPost]
        public ItemRelation Post([FromBody] ItemRelation value)
        {
            return _itemRelationService.Save(value);
        }

        [HttpPut("{id:guid}")]
        public ItemRelation Put(Guid id, [FromBody] ItemRelation value)
        {
            return _itemRelationService.Update(value);
        }

        [HttpDelete("{id:guid}")]
        public void Delete(Guid id)
        {
            _itemRelationService.Delete(id);
        }
    }
}
