/*
 * Sums one owner's sales by opportunity type over a range resolved against the fixed clock, and
 * sums last month's sales by range name. Only rows of the given owner that are not removed and
 * expire inside the range count.
 */
using System;
using System.Collections.Generic;
using PELDEBEX.ServerCluster.Entity;
using Xunit;

namespace PELDEBEX.ServerCluster.Module.Tests
{
    public class OpportunityReportTests
    {
        [Fact]
        public void SalesByTypeSumTheOwnersOpportunitiesExpiringInTheRange()
        {
            var owner = Guid.NewGuid();
            var service = new OpportunityType { Name = "Service" };
            var goods = new OpportunityType { Name = "Goods" };
            var dao = new MemoryOpportunityDao();
            // In the current month, Service has 100 + 50 = 150, including the row expiring at
            // 18:00 on the clock's day, later than the clock's time. Goods has 7. The three 1000
            // rows fall outside.
            dao.Rows.AddRange(new[]
            {
                new Opportunity { OwnerId = owner, Type = service, SaleAmount = 100m, ExpiryDate = new DateTime(2026, 12, 3) },
                new Opportunity { OwnerId = owner, Type = service, SaleAmount = 50m, ExpiryDate = new DateTime(2026, 12, 15, 18, 0, 0) },
                new Opportunity { OwnerId = owner, Type = goods, SaleAmount = 7m, ExpiryDate = new DateTime(2026, 12, 1) },
                // Last month, another owner and a removed one stay out.
                new Opportunity { OwnerId = owner, Type = goods, SaleAmount = 1000m, ExpiryDate = new DateTime(2026, 11, 30) },
                new Opportunity { OwnerId = Guid.NewGuid(), Type = goods, SaleAmount = 1000m, ExpiryDate = new DateTime(2026, 12, 2) },
                new Opportunity { OwnerId = owner, Type = goods, SaleAmount = 1000m, ExpiryDate = new DateTime(2026, 12, 2), IsRemoved = true },
            });
            // The proxy's other two dependencies are not reached here and are left null.
            var opportunities = new OpportunityServiceProxy(Memory.Create<OpportunityService>(dao, new FixedClock()), null, null);

            var byType = opportunities.LoadTotalSalesByType(new List<Guid> { owner }, DateRange.CurrentMonth);

            Assert.Equal(2, byType.Count);
            Assert.Equal(150m, byType["Service"]);
            Assert.Equal(7m, byType["Goods"]);
            // The month-before row is the only one for that range, so "LastMonth" holds 1000.
            Assert.Equal(1000m, opportunities.LoadTotalSales(owner, new List<DateRange> { DateRange.LastMonth })["LastMonth"]);
        }
    }
}
