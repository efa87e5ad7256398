/*
 * Controller that receives the opportunity service through its constructor and keeps it in a
 * read-only field.
 */
using Microsoft.AspNetCore.Mvc;
using PELDEBEX.ServerCluster.Entity;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Module
{
    public class OpportunityController : ControllerBase
    {
        private readonly IOpportunityService _opportunityService;

        public OpportunityController(IOpportunityService opportunityService)
        {
            _opportunityService = opportunityService;
        }
    }
}
