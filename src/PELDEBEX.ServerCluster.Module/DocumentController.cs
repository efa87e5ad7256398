/*
 * Exposes documents over HTTP by handing each action to the injected document service. Get turns a
 * null result into 404, and Post and Put wrap the service's result in a ListResponse.
 */
using System;
using Microsoft.AspNetCore.Mvc;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Module
{
    public class DocumentController:ControllerBase
    {

        private readonly IDocumentService documentService;
        public DocumentController(IDocumentService documentService)
        {
            this.documentService = documentService;
        }


        /// <summary>
        /// The guid route constraint stops non-GUID ids from ever matching this action.
        /// </summary>
        [HttpGet("{id:guid}")]
        public IActionResult Get(Guid id)
        {
            var value = documentService.Get(id);
            // A missing document becomes a 404 rather than a JSON null body.
            if (value == null)
            {
                return NotFound();
            }
            return new JsonResult(value);
        }

        [HttpPost]
        public ListResponse<Document> Post([FromBody] Document value)
        {
            return new ListResponse<Document>(documentService.Save(value));
        }

        [HttpPut("{id:guid}")]
        public ListResponse<Document> Put([FromBody] Document value)
        {
            return new ListResponse<Document>(documentService.Update(value));
        }

        [HttpDelete("{id:guid}")]
        public void Delete(Guid id)
        {
            documentService.Delete(id);
        }

    }
}
