/*
 * Creates sales opportunities for existing projects and moves opportunities between stages over
 * HTTP. Post checks the project id and loads the project. It then keeps the pump type only if it
 * is a configured PumpType value, resolves stage, type and currency, and saves a new opportunity
 * linked to the project. Patch resolves the stage by name before it loads the opportunity.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using PELDEBEX.ServerCluster.Client;
using PELDEBEX.ServerCluster.Entity;
using PELDEBEX.ServerCluster.Extension;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Property;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Module
{
    /// <summary>
    /// Partner endpoint for creating opportunities from project data and moving them between
    /// stages, gated by the DrataLorApiPolicy authorization policy.
    /// </summary>
    [Route("api/[controller]")]
    [ApiController]
    [Authorize(Policy = "DrataLorApiPolicy")]
    public class DrataLorOpportunityController : Controller
    {
        private readonly IOpportunityService _opportunityService;
        private readonly Client.IProjectService _projectService;
        private readonly IOpportunityStageService _opportunityStageService;
        private readonly IOpportunityTypeService _opportunityTypeService;
        private readonly ICurrencyService _currencyService;
        private readonly IExtensionFactory _extensionFactory;

        public DrataLorOpportunityController(IOpportunityService opportunityService,
            Client.IProjectService projectService, IOpportunityStageService opportunityStageService,
            IOpportunityTypeService opportunityTypeService, ICurrencyService currencyService,
            IExtensionFactory extensionFactory)
        {
            _opportunityService = opportunityService;
            _projectService = projectService;
            _opportunityStageService = opportunityStageService;
            _opportunityTypeService = opportunityTypeService;
            _currencyService = currencyService;
            _extensionFactory = extensionFactory;
        }

        [HttpPost]
        public IActionResult Post([FromBody]DrataLorOpportunityViewModel viewModel)
        {
            // A missing ProjectId becomes Guid.Empty, so an absent id and an empty id are both
            // rejected with the same 400 message.
            var projectId = viewModel.ProjectId ?? Guid.Empty;
            if (projectId == Guid.Empty)
            {
                return BadRequest($"Project not exists: {projectId}");
            }

            var project = _projectService.Get(projectId);
            // The service result is a wrapper, so the check is on its Project property. When that
            // is null, the request gets the same 400 as an empty id.
            if (project.Project == null)
            {
                return BadRequest($"Project not exists: {projectId}");
            }

            var accessories = new List<string>();
            if (!string.IsNullOrWhiteSpace(viewModel.PumpType))
            {
                // First throws when no opportunity meta is named PumpType, so that meta must exist
                // whenever a pump type is sent. A value not found among its DataValues is dropped
                // silently: with values "A" and "B", a PumpType of "X" leaves the list empty and
                // the opportunity is still created.
                var pumpType = _extensionFactory.OpportunityMetas.First(e =>
                    StringUtils.EqualsInvariant(e.Name, "PumpType")).DataValues;
                if (pumpType.Any(e => StringUtils.EqualsInvariant(e, viewModel.PumpType)))
                {
                    accessories.Add(viewModel.PumpType);
                }
            }

            // A stage name that matches no stage falls back to the default stage here, whereas
            // Patch rejects it.
            var stage = _opportunityStageService.LoadAll().FirstOrDefault(e => StringUtils.EqualsInvariant(e.Name, viewModel.Stage));
            stage = stage ?? _opportunityStageService.GetDefault();
            // The opportunity type is always the one with this fixed id, and the currency is
            // always the default one.
            var opportunityType = _opportunityTypeService.Get(new Guid("273EBB8D-48ED-4B17-B409-1C6032DC3850"));
            var currency = _currencyService.GetDefault();

            // The name is the project name plus a fixed suffix, and ExpiryDate is the current UTC
            // time. A null SalesAmount becomes 0, null Accessories become an empty list, and
            // TaxAmount is stored as sent. PumpType holds zero or one entry.
            var opportunity = new Opportunity
            {
                Name = project.Project.Name + " 销售机会",
                Stage = stage,
                Type = opportunityType,
                Currency = currency,
                SaleAmount = viewModel.SalesAmount.GetValueOrDefault(),
                ExpiryDate = DateTime.UtcNow,
                Extension = new OpportunityExtension
                {
                    Extensions =
                    {
                        {"ProjectName", project.Project.Name},
                        {"PumpType", accessories},
                        {"Accessories", viewModel.Accessories ?? new List<string>()},
                        {"TaxAmount", viewModel.TaxAmount}
                    }
                },
                Projects = new List<EntityView>
                {
                    new ProjectView {Id = projectId}
                }
            };

            var savedOpportunity = _opportunityService.Save(opportunity);
            return Json(savedOpportunity.Id);
        }

        [HttpPatch("{id}")]
        public IActionResult Patch(Guid id, [FromBody]DrataLorOpportunityPatchViewModel viewModel)
        {
            // The stage must match by name, otherwise a 400 carries a model error under the Stage
            // key. Because this check runs before the opportunity lookup, a bad stage with an
            // unknown id yields 400, not 404.
            var stage = _opportunityStageService.LoadAll().FirstOrDefault(e => StringUtils.EqualsInvariant(e.Name, viewModel.Stage));
            if (stage == null)
            {
                ModelState.AddModelError("Stage", "Stage not exists");
                return BadRequest(ModelState);
            }

            var opportunity = _opportunityService.Get(id);
            if (opportunity == null)
            {
                return NotFound();
            }

            opportunity.Stage = stage;
            _opportunityService.Update(opportunity);

            return Ok();
        }
    }
}
