/*
 * Serves HTTP endpoints that fetch, create, update and delete EntityRelation records. Each action
 * passes its input to the injected IEntityRelationService and returns what the service gives back,
 * so this class holds no state beyond that service reference.
 */
using Microsoft.AspNetCore.Mvc;
using System;

namespace PELDEBEX.ServerCluster.Relation
{
    /// <summary>
    /// The [Controller] token resolves to the class name without its Controller suffix, so these
    /// routes sit under api/EntityRelation.
    /// </summary>
    [Route("api/[Controller]")]
    public class EntityRelationController : ControllerBase
    {
        private readonly IEntityRelationService _entityRelationService;

        public EntityRelationController(IEntityRelationService entityRelationService)
        {
            _entityRelationService = entityRelationService;
        }

        /// <summary>
        /// The guid constraint means a path such as api/EntityRelation/42 matches no action here.
        /// </summary>
        [HttpGet("{id:guid}")]
        public IActionResult Get(Guid id)
        {
            EntityRelation entityRelation = _entityRelationService.Get(id);
            // A null from the service becomes a 404 response instead of a JSON body.
            if (entityRelation == null)
            {
                return NotFound();
            }
            return new JsonResult(entityRelation);
        }

        [HttpPost]
        public EntityRelation Post([FromBody] EntityRelation value)
        {
            return _entityRelationService.Save(value);
        }

        [HttpPut("{id:guid}")]
        public EntityRelation Put(Guid id, [FromBody] EntityRelation value)
        {
            return _entityRelationService.Update(value);
        }

        [HttpDelete("{id:guid}")]
        public void Delete(Guid id)
        {
            _entityRelationService.Delete(id);
        }
    }
}
