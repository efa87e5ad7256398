/*
 * Exposes contact get, create, update and delete over HTTP under api/Contact, handing each call
 * straight to the injected IContactService.
 */
using System;
using Microsoft.AspNetCore.Mvc;

namespace PELDEBEX.ServerCluster.Module
{
    [Route("api/[Controller]")]
    public class ContactController : ControllerBase
    {
        private IContactService _contactService { get; }
        public ContactController(IContactService contactService)
        {
            _contactService = contactService;
        }

        /// <summary>
        /// The guid constraint keeps non-guid ids from reaching this action. A null result from the
        /// service becomes 404; otherwise the contact is serialized as JSON.
        /// </summary>
        [HttpGet("{id:guid}")]
        public IActionResult Get(Guid id)
        {
            var c = _contactService.Get(id);
            if (c == null)
                return NotFound();
            return new JsonResult(c);
        }

        [HttpPost]
        public Contact Post([FromBody]Contact value)
        {
            return _contactService.Save(value);
        }

        [HttpPut("{id:guid}")]
        public Contact Put(Guid id, [FromBody]Contact value)
        {
            return _contactService.Update(value);
        }

        [HttpDelete("{id:guid}")]
        public void Delete(Guid id)
        {
            _contactService.Delete(id);
        }
    }
}
