/*
 * Serves HTTP endpoints that fetch, create, update and delete PropertyRelation records. Every
 * action hands its request data to the injected IPropertyRelationService. Lookups return
 * IActionResult so that they can signal a missing record, while the other actions return the
 * service's result directly.
 */
using Microsoft.AspNetCore.Mvc;
using System;

namespace PELDEBEX.ServerCluster.Relation
{
    /// <summary>
    /// [Controller] expands to the class name minus its suffix, which gives the base path
    /// api/PropertyRelation.
    /// </summary>
    [Route("api/[Controller]")]
    public class PropertyRelationController : ControllerBase
    {
        private readonly IPropertyRelationService _propertyRelationService;

        public PropertyRelationController(IPropertyRelationService propertyRelationService)
        {
            _propertyRelationService = propertyRelationService;
        }

        /// <summary>
        /// The guid constraint means a request such as GET api/PropertyRelation/7 finds no matching
        /// action.
        /// </summary>
        [HttpGet("{id:guid}")]
        public IActionResult Get(Guid id)
        {
            PropertyRelation propertyRelation = _propertyRelationService.Get(id);
            // A null lookup result is turned into a 404 response, not into an empty JSON body.
            if (propertyRelation == null)
            {
                return NotFound();
            }
            return new JsonResult(propertyRelation);
        }

        [HttpPost]
        public PropertyRelation Post([FromBody] PropertyRelation value)
        {
            return _propertyRelationService.Save(value);
        }

        [HttpPut("{id:guid}")]
        public PropertyRelation Put(Guid id, [FromBody] PropertyRelation value)
        {
            return _propertyRelationService.Update(value);
        }

        [HttpDelete("{id:guid}")]
        public void Delete(Guid id)
        {
            _propertyRelationService.Delete(id);
        }
    }
}
